using DevExpress.XtraGrid.Registrator;
using Devart.Shell.UI.XtraGrid;

namespace Devart.Shell.Controls
{
	public class CustomGridControl : DGridControl
	{
		protected override void RegisterAvailableViewsCore(InfoCollection collection)
		{
			base.RegisterAvailableViewsCore(collection);
			collection.Add(new CustomGridInfoRegistrator());
			collection.Add(new CheckColumnGridInfoRegistrator());
		}
	}
}

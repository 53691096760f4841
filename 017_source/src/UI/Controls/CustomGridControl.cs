using DevExpress.XtraGrid.Registrator;
using Devart.Shell.UI.XtraGrid;

namespace Devart.Shell.Controls
{
	public class CustomGridControl : DGridControl
	{
		public int CurrentPageOffset { get; set; }

		public bool EditImmediatelly { get; set; }

		public DevExpress.XtraBars.PopupMenu PopupMenu { get; set; }

		public bool UseDisabledStatePainter { get; set; }

		protected override void RegisterAvailableViewsCore(InfoCollection collection)
		{
			base.RegisterAvailableViewsCore(collection);
			collection.Add(new CustomGridInfoRegistrator());
			collection.Add(new CheckColumnGridInfoRegistrator());
		}
	}
}

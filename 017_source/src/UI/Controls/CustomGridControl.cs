using DevExpress.XtraGrid.Registrator;
using Devart.Shell.UI.XtraGrid;

namespace Devart.Shell.Controls
{
	public class CustomGridControl : DGridControl, ITextSearchProvider
	{
		public int CurrentPageOffset { get; set; }

		public bool EditImmediatelly { get; set; }

		public DevExpress.XtraBars.PopupMenu PopupMenu { get; set; }

		public bool UseDisabledStatePainter { get; set; }

		public bool CanShowMenu
		{
			get { return Enabled; }
		}

		public int ItemCount
		{
			get { return (MainView as DevExpress.XtraGrid.Views.Base.ColumnView)?.RowCount ?? 0; }
		}

		public ITextSearchProvider NextTarget
		{
			get { return null; }
		}

		public ITextSearchProvider SearchTarget
		{
			get { return this; }
		}

		protected override void RegisterAvailableViewsCore(InfoCollection collection)
		{
			base.RegisterAvailableViewsCore(collection);
			collection.Add(new CustomGridInfoRegistrator());
			collection.Add(new CheckColumnGridInfoRegistrator());
		}
	}
}

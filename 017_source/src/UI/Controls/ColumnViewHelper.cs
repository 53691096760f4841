using System;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Devart.Shell.Controls
{
	public class ColumnViewHelper : IDisposable
	{
		private ColumnView view;
		private BarManager barManager;

		public ColumnViewHelper(ColumnView view)
		{
			this.view = view;
		}

		public ColumnView View
		{
			get { return view; }
		}

		public BarManager BarManager
		{
			get { return barManager; }
			set { barManager = value; }
		}

		public static void DoShowGridMenu(BarManager barManager, PopupMenuShowingEventArgs e)
		{
			if (e.Menu == null || e.Menu.Items.Count == 0 || e.Menu.View.GridControl == null)
			{
				return;
			}
			e.Menu.ShowPopup(e.Menu.View.GridControl, e.Point);
			e.Allow = false;
		}

		public void Dispose()
		{
			barManager = null;
			view = null;
		}
	}
}

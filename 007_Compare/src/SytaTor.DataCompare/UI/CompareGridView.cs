using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Devart.Common;
using DevExpress.LookAndFeel;
using DevExpress.Mvvm.Native;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Compare
{
	public class CompareGridView : BaseCompareGridView
	{
		private const string SeparatorCaption = "90bdf650-6bb8-425d-9e61-b5f89825b137";

		private SolidBrush compareColumnSp;
		private ComparisonState gridComparisonState;

#region Constructors

		public CompareGridView(ComparisonState gridComparisonState) : base()
		{
			this.compareColumnSp = new SolidBrush(LookAndFeelHelper.GetSystemColor(UserLookAndFeel.Default.ActiveLookAndFeel, SystemColors.Window));
			this.gridComparisonState = gridComparisonState;
			CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(DataCompareGridView_CustomDrawColumnHeader);
		}

#endregion Constructors

#region Public Methods

		public override void ColumnsCustomization(Point showPoint)
		{
			ICommand command = this.FindAndUpdateCommand("DataCompareHideEmptyColumns");
			bool isNotEmptyColumnsHiden = command.Enabled && command.Checked;
			AdvancedColumnsCustomizationForm customizationForm = new AdvancedColumnsCustomizationForm(
				this, false, isNotEmptyColumnsHiden, this.gridComparisonState);
			customizationForm.ShowDialog();
		}

#endregion Public Methods
#region Protected/Private Methods

		protected override void Draw(DevExpress.Utils.Drawing.GraphicsCache e)
		{
			base.Draw(e);
			if (base.RowCount > 0)
				this.DrawSeparators(e.PaintArgs.Graphics);
		}

		protected void DrawSeparator(Graphics e, Rectangle col)
		{
			col.Y = base.ViewInfo.ViewRects.Rows.Y;
			col.Height = base.ViewInfo.ViewRects.Rows.Height;

			col.Width -= 1;
			col = base.ViewInfo.UpdateFixedRange(col);
			compareColumnSp.Color = LookAndFeelHelper.GetSystemColor(UserLookAndFeel.Default.ActiveLookAndFeel, SystemColors.Window);
			if (col.Width > 0)
				e.FillRectangle(this.compareColumnSp, col);
		}

		protected void DrawSeparators(Graphics e)
		{
			foreach (GridColumnInfoArgs columnInfo in base.ViewInfo.ColumnsInfo)
			{
				if (columnInfo.Column != null && columnInfo.Column.Caption == SeparatorCaption)
				{
					DrawSeparator(e, columnInfo.Bounds);
				}
			}
		}

		protected override bool CanViewDiff(GridColumn column)
		{
			return (this.gridComparisonState == ComparisonState.Different ||
				this.gridComparisonState == ComparisonState.Change)
				&& column != null
				&& column.Fixed == FixedStyle.None
				&& !String.IsNullOrEmpty(column.Name)
				&& column.Caption != SeparatorCaption;
		}

		private void DataCompareGridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
		{
			if (e.Column != null && e.Column.Caption == SeparatorCaption)
			{
				if (e.Info.Info.AllowRightBorder)
				{
					e.Painter.DrawObject(e.Info);
					compareColumnSp.Color = LookAndFeelHelper.GetSystemColor(UserLookAndFeel.Default.ActiveLookAndFeel, SystemColors.Window);
					e.Graphics.FillRectangle(this.compareColumnSp, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height);
				}
				e.Handled = true;
			}
		}

		// ----------------------------------------- popup menus customization --------------------------------------
		protected override void AddGridViewRowsMenuItems(GridViewMenu menu, GridHitInfo hitInfo)
		{
			if (this.gridComparisonState == ComparisonState.Different ||
				this.gridComparisonState == ComparisonState.Change)
			{
				ICommand command = this.FindAndUpdateCommand("NavigateNextDifference");
				DXMenuItem item = new DXMenuItem(command.Text);
				item.Image = ServiceManager.Images.GetImage(command.ImageId);
				item.BeginGroup = true;
				item.Tag = command;
				item.Click += new System.EventHandler(this.GridButtonsMenuItem_Click);
				menu.Items.Add(item);

				command = this.FindAndUpdateCommand("NavigatePreviousDifference");
				DXMenuItem item1 = new DXMenuItem(command.Text);
				item1.Image = ServiceManager.Images.GetImage(command.ImageId);
				item1.Tag = command;
				item1.Click += new System.EventHandler(this.GridButtonsMenuItem_Click);
				menu.Items.Add(item1);

				command = this.FindAndUpdateCommand("NavigateNextDifferenceInColumn");
				DXMenuItem item2 = new DXMenuItem(command.Text);
				item2.Image = ServiceManager.Images.GetImage(command.ImageId);
				item2.Tag = command;
				item2.Click += new System.EventHandler(this.GridButtonsMenuItem_Click);
				menu.Items.Add(item2);

				command = this.FindAndUpdateCommand("NavigatePreviousDifferenceInColumn");
				DXMenuItem item3 = new DXMenuItem(command.Text);
				item3.Image = ServiceManager.Images.GetImage(command.ImageId);
				item3.Tag = command;
				item3.Click += new System.EventHandler(this.GridButtonsMenuItem_Click);
				menu.Items.Add(item3);
			}

			if (this.gridComparisonState == ComparisonState.Delete ||
				this.gridComparisonState == ComparisonState.Insert)
			{
				ICommand command = this.FindAndUpdateCommand("DataCompareHideEmptyColumns");
				DXMenuCheckItem item = new DXMenuCheckItem(command.Text, command.Checked);
				item.Image = ServiceManager.Images.GetImage(command.ImageId);
				item.BeginGroup = true;
				item.Tag = command;
				item.Click += new System.EventHandler(this.GridButtonsMenuItem_Click);
				menu.Items.Add(item);
			}

			base.AddGridViewRowsMenuItems(menu, hitInfo);

			if (this.gridComparisonState == ComparisonState.Different ||
				this.gridComparisonState == ComparisonState.Change)
			{
				ICommand command = this.FindAndUpdateCommand("HideUnmodifiedColumns");
				DXMenuCheckItem item = new DXMenuCheckItem(command.Text, command.Checked);
				item.Image = ServiceManager.Images.GetImage(command.ImageId);
				item.Tag = command;
				item.Click +=new EventHandler(this.CheckMenuItem_Click);
				ICommand unlockKeyColumnCommand = ServiceManager.Commands.FindCommand("LockKeyColumns", "DocumentCompare");
				int keyLockerIndex = menu.Items.IndexOf(delegate(DXMenuItem i) { return i.Caption.Equals(unlockKeyColumnCommand?.Text); });
				int hideUnmodifiedColumnsInsertPosition = keyLockerIndex > 0 ? keyLockerIndex + 1 : menu.Items.Count;
				menu.Items.Insert(hideUnmodifiedColumnsInsertPosition, item);
			}
		}

		private void GridButtonsMenuItem_Click(object sender, EventArgs e)
		{
			DXMenuItem menuItem = (DXMenuItem)sender;
			ICommand command = (ICommand)menuItem.Tag;
			ServiceManager.Commands.InvokeCommand(command, this);
		}

		private void CheckMenuItem_Click(object sender, EventArgs e)
		{
			DXMenuItem menuItem = (DXMenuItem)sender;
			ICommand command = (ICommand)menuItem.Tag;
			command.Checked = !command.Checked;
			ServiceManager.Commands.InvokeCommand(command, this);
		}

#endregion Protected/Private Methods
		public override void BestFitColumns()
		{
			bool commentColumnTouched = false;
			int minWidthWithoutCells = WinUtils.Scale(50);
			bool touchData = this.gridComparisonState == ComparisonState.Different || this.gridComparisonState == ComparisonState.Change ||
				this.gridComparisonState == ComparisonState.Insert || this.gridComparisonState == ComparisonState.Delete;
			for (int i = 0; i < Columns.Count - 1; i++)
			{
				GridColumn col = Columns[i];
				if (col.Caption == SeparatorCaption)
				{
					GridColumn[] columns = ((GridColumn[])col.Tag);
					columns[0].Width = RowCount > 0 ? base.CalcColumnBestWidth(columns[0]) : columns[0].GetHeaderBestWidth();
					columns[1].Width = RowCount > 0 ? base.CalcColumnBestWidth(columns[1]) : columns[1].GetHeaderBestWidth();
					continue;
				}
				col.Width = RowCount > 0 ? base.CalcColumnBestWidth(col) : col.GetHeaderBestWidth();
				if (touchData && !commentColumnTouched && col.Caption != SeparatorCaption &&
					col.FieldName != "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}" && col.FieldName != "{44BA8083-BA0C-42AA-98AD-7EB9EB0D97F8}")
				{
					if (col.Width < minWidthWithoutCells)
					{
						col.Width = minWidthWithoutCells;
					}
					commentColumnTouched = true;
				}
			}
		}
	}
}

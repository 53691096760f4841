/*
 * Dialog that lets the user choose which columns of a ColumnView are visible and, when reordering
 * is allowed, in what order. Each time the form becomes visible, it refills a checked list from
 * the view. The list, the "all" checkbox and the sort checkbox then edit only that list, and the
 * view changes only when OK calls ApplyChanges. A shared _updateCount counter stops the "all" and
 * item-check handlers from triggering each other. The drag handlers share _dragStartItemIndex and
 * _inDrag while a drag started in MouseDown runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// Represents a form that allows users to choose the columns that will be visible
	/// within a View.
	/// </summary>
	public class FormCustomizeColumns : SizeableDialog
	{
		private Container components = null;
		private DevExpress.XtraEditors.CheckedListBoxControl chkColumns;
		/// <summary>
		/// Index of the item pressed in MouseDown, or -1 when no drag is running; the drag handlers
		/// compare targets against it.
		/// </summary>
		private int _dragStartItemIndex = -1;
		private SimpleButton btOk;
		private SimpleButton btCancel;
		private CheckEdit chkAll;
		private CheckEdit chkSort;
		/// <summary>
		/// Set by DragOver, so MouseDown can tell after DoDragDrop returns whether the pointer ever
		/// passed over the list.
		/// </summary>
		private bool _inDrag;
		private ColumnView _view;
		/// <summary>
		/// Holds the allowReorder argument; it enables dragging and the reorder branch of
		/// ApplyChanges.
		/// </summary>
		private bool _left;
		/// <summary>
		/// Width of a checkbox glyph, measured on first paint and zero until then.
		/// </summary>
		private int _glyphWidth;
		/// <summary>
		/// Re-entrancy guard shared by chkAll_CheckStateChanged and LB_ItemCheck; while it is above
		/// zero, both return at once.
		/// </summary>
		private int _updateCount;
		private bool _changesApplied;
		private TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// Sort checkbox state at construction or at the last OK, restored when the form closes
		/// without OK.
		/// </summary>
		private bool _initialSorting;

		private FormCustomizeColumns()
		{
			InitializeComponent();
			InitializeResources();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FormCustomizeColumns"/> class.
		/// </summary>
		/// <param name="view">A column view whose columns will be customized</param>
		/// <param name="allowReorder">if true the order of columns will be changed according to their appearance
		/// within a View after OK button has been clicked.
		/// Otherwise, only visibitlity of columns will be affected</param>
		public FormCustomizeColumns(ColumnView view, bool allowReorder) : this()
		{
			_view = view;
			// Centers the dialog over the grid, e.g. a 600x400 grid and a 300x340 form give grid
			// point (150, 30), converted to screen; StartPosition is Manual, so Location is
			// honored.
			Location = view.GridControl.PointToScreen(new Point(view.GridControl.Width / 2 - Width / 2, view.GridControl.Height / 2 - Height / 2));
			_left = allowReorder;
			// Reordering and alphabetic sorting exclude each other: drop is enabled only with
			// reorder, and the sort checkbox is shown only without it.
			CheckedColumns.AllowDrop = allowReorder;
			chkSort.Visible = !allowReorder;
			_initialSorting = chkSort.Checked;
		}

		/// <summary>
		/// Releases the resources used by the form. 
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Indicates whether the columns changes have been applied to the View
		/// </summary>
		public bool ChangesApplied => _changesApplied;

		protected ColumnView View => _view;
		protected DevExpress.XtraEditors.CheckedListBoxControl CheckedColumns => chkColumns;

		/// <summary>
		/// Handling the Closing event.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Setting Checked fires chkSort_CheckedChanged, so the list sort is rolled back too.
			if (!this.ChangesApplied)
				chkSort.Checked = _initialSorting;
			base.OnClosing(e);
		}

		/// <summary>
		/// Handling the OnPaint event.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			if (_glyphWidth == 0)
			{
				// Measured once and used by MouseDown to tell clicks on the glyph from clicks on
				// the caption.
				_glyphWidth = CheckBoxRenderer.GetGlyphSize(e.Graphics, CheckBoxState.CheckedNormal).Width;
			}
		}

		/// <summary>
		/// Fills the items.
		/// </summary>
		protected virtual void FillItems(bool reload)
		{
			// Builds the list in view order: visible columns first, then each hidden column
			// inserted at its AbsoluteIndex, clamped to the list length. E.g. with two entries,
			// AbsoluteIndex 5 goes to index 2 and AbsoluteIndex 1 to index 1.
			List<GridColumn> columns = new List<GridColumn>(_view.Columns.Count);
			foreach (GridColumn col in _view.VisibleColumns)
			{
				if (col.OptionsColumn.ShowInCustomizationForm)
					columns.Add(col);
			}
			foreach (GridColumn col in _view.Columns)
				if (!col.Visible && col.OptionsColumn.ShowInCustomizationForm)
				{
					int idx;
					if (col.AbsoluteIndex == 0)
						idx = 0;
					else
						if (col.AbsoluteIndex > columns.Count)
							idx = columns.Count;
						else
							idx = col.AbsoluteIndex;
					columns.Insert(idx, col);
				}

			if (reload)
			{
				CheckedColumns.Items.Clear();
				for (int i = 0; i < columns.Count; i++)
				{
					CheckedColumns.Items.Add(columns[i], columns[i].Visible);
				}
			}
			else
			{
				// A non-reload call restores view order but keeps the user's current check marks,
				// matched by column.
				List<GridColumn> checkedValues = CheckedColumns.Items.GetCheckedValues().Cast<GridColumn>().ToList();
				CheckedColumns.Items.Clear();
				for (int i = 0; i < columns.Count; i++)
				{
					var item = columns[i];
					CheckedColumns.Items.Add(item, checkedValues.Contains(item));
				}
			}
		}

		/// <summary>
		/// Applies the changes to the View.
		/// </summary>
		protected virtual void ApplyChanges()
		{
			// Makes the applied sort state the one a later cancel returns to.
			_initialSorting = chkSort.Checked;
			_view.BeginUpdate();
			try
			{
				if (_left)
				{
					// Reorder mode hides every column, then appends each checked item in list
					// order. E.g. checked C then A gives C VisibleIndex 0 and A 1, because
					// VisibleColumns.Count grows after each assignment.
					foreach (var column in _view.Columns)
					{
						((GridColumn)column).VisibleIndex = -1;
					}

					for (int i = 0; i < CheckedColumns.Items.Count; i++)
					{
						var column = (GridColumn)CheckedColumns.Items[i].Value;
						if (CheckedColumns.CheckedIndices.IndexOf(i) >= 0)
						{
							column.VisibleIndex = _view.VisibleColumns.Count;
						}
					}
					// The finally block still calls EndUpdate on this early return.
					return;
				}
				// applies changes to the visiblity of columns
				foreach (GridColumn col in _view.Columns)
					if (col.OptionsColumn.ShowInCustomizationForm && this.CheckedColumns.Items.IndexOf(col) > -1)
						col.Visible = this.CheckedColumns.GetItemChecked(this.CheckedColumns.Items.IndexOf(col));
			}
			finally
			{
				_view.EndUpdate();
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkColumns = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.btOk = new DevExpress.XtraEditors.SimpleButton();
			this.btCancel = new DevExpress.XtraEditors.SimpleButton();
			this.chkAll = new DevExpress.XtraEditors.CheckEdit();
			this.chkSort = new DevExpress.XtraEditors.CheckEdit();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.chkColumns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAll.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSort.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkColumns
			// 
			this.chkColumns.AllowDrop = true;
			this.chkColumns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.chkColumns.CheckOnClick = true;
			this.tableLayoutPanel1.SetColumnSpan(this.chkColumns, 2);
			this.chkColumns.Location = new Point(0, 0);
			this.chkColumns.Margin = new Padding(0);
			this.chkColumns.Name = "chkColumns";
			this.chkColumns.Size = new Size(268, 202);
			this.chkColumns.TabIndex = 0;
			this.chkColumns.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.LB_ItemCheck);
			this.chkColumns.DragDrop += new DragEventHandler(CheckedColumns_DragDrop);
			this.chkColumns.DragOver += new DragEventHandler(CheckedColumns_DragOver);
			this.chkColumns.MouseDown += new MouseEventHandler(CheckedColumns_MouseDown);
			// 
			// btOk
			// 
			this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btOk.DialogResult = DialogResult.OK;
			this.btOk.Location = new Point(110, 260);
			this.btOk.Margin = new Padding(0, 8 , 0, 0);
			this.btOk.Name = "btOk";
			this.btOk.Size = new Size(75, 25);
			this.btOk.TabIndex = 1;
			this.btOk.Text = "OK";
			this.btOk.Click += new EventHandler(btOk_Click);
			// 
			// btCancel
			// 
			this.btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.btCancel.Location = new Point(193, 260);
			this.btCancel.Margin = new Padding(8, 8, 0, 0);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new Size(75, 25);
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "Cancel";
			// 
			// chkAll
			// 
			this.chkAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.tableLayoutPanel1.SetColumnSpan(this.chkAll, 2);
			this.chkAll.Location = new Point(0, 210);
			this.chkAll.Margin = new Padding(0, 8, 0, 0);
			this.chkAll.Name = "chkAll";
			this.chkAll.Properties.AllowGrayed = true;
			this.chkAll.Properties.AutoWidth = true;
			this.chkAll.Properties.Caption = "Select / Deselect &all";
			this.chkAll.Size = new Size(115, 19);
			this.chkAll.TabIndex = 3;
			this.chkAll.CheckStateChanged += new EventHandler(chkAll_CheckStateChanged);
			// 
			// chkSort
			// 
			this.chkSort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.tableLayoutPanel1.SetColumnSpan(this.chkSort, 2);
			this.chkSort.Location = new Point(0, 233);
			this.chkSort.Margin = new Padding(0, 4, 0, 0);
			this.chkSort.Name = "chkSort";
			this.chkSort.Properties.AutoWidth = true;
			this.chkSort.Properties.Caption = "&Sort alphabetically";
			this.chkSort.Size = new Size(110, 19);
			this.chkSort.TabIndex = 4;
			this.chkSort.CheckedChanged += new EventHandler(chkSort_CheckedChanged);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.chkColumns, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btCancel, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.chkAll, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.btOk, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.chkSort, 0, 2);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(8, 8);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.Size = new Size(268, 285);
			this.tableLayoutPanel1.TabIndex = 5;
			// 
			// FormCustomizeColumns
			// 
			this.AcceptButton = this.btOk;
			this.CancelButton = this.btCancel;
			this.ClientSize = new Size(284, 301);
			this.Controls.Add(this.tableLayoutPanel1);
			this.MinimumSize = new Size(200, 300);
			this.Name = "FormCustomizeColumns";
			this.Padding = new Padding(8);
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Visible Columns";
			this.VisibleChanged += FormCustomizeColumns_VisibleChanged;
			((System.ComponentModel.ISupportInitialize)(this.chkColumns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAll.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSort.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Control event handler members
		private void InitializeResources()
		{
			// Replaces the designer texts with resource strings, so it must run after
			// InitializeComponent.
			this.btOk.Text = ControlsRes.FormCustomizeColumns_btOk_Text;
			this.btCancel.Text = ControlsRes.FormCustomizeColumns_btCancel_Text;
			this.Text = ControlsRes.FormCustomizeColumns_this_Text;
			this.chkAll.Properties.Caption = ControlsRes.FormCustomizeColumns_chkAll_Properties_Caption;
			this.chkSort.Properties.Caption = ControlsRes.FormCustomizeColumns_chkSort_Properties_Caption;
		}
		private void FormCustomizeColumns_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				// Each showing starts unapplied, reloads from the view, syncs the "all" checkbox
				// (LB_ItemCheck ignores its arguments) and reapplies sorting to the fresh list.
				_changesApplied = false;
				FillItems(true);
				LB_ItemCheck(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(0, CheckState.Checked));
				if (chkSort.Checked)
					chkSort_CheckedChanged(chkSort, EventArgs.Empty);
			}
		}
		private void CheckedColumns_MouseDown(object sender, MouseEventArgs e)
		{
			// Dragging is only for single clicks with reordering allowed.
			if (e.Clicks > 1 || !_left)
				return;
			_dragStartItemIndex = CheckedColumns.IndexFromPoint(new Point(e.X, e.Y));
			if (_dragStartItemIndex != -1)
			{
				try
				{
					_inDrag = false;
					object item = CheckedColumns.SelectedItem;
					if (item != null)
					{
						bool startDrag = _left;
						if (_left)
						{
							// A press past the glyph (mirrored for right-to-left) starts a drag;
							// before first paint the width is 0, so any x above 0 qualifies.
							if (CheckedColumns.RightToLeft == RightToLeft.Yes)
								startDrag = e.X < CheckedColumns.ClientSize.Width - _glyphWidth;
							else
								startDrag = e.X > _glyphWidth;
						}
						// DoDragDrop blocks until the drag ends.
						DragDropEffects effect = startDrag ? CheckedColumns.DoDragDrop(item, DragDropEffects.Move) : DragDropEffects.None;

						// No DragOver and no effect means the press never became a drag, so it is
						// treated as a click and toggles the item.
						if (startDrag && !_inDrag && effect == DragDropEffects.None)
							CheckedColumns.SetItemChecked(_dragStartItemIndex, !CheckedColumns.GetItemChecked(_dragStartItemIndex));
					}
				}
				finally
				{
					_dragStartItemIndex = -1;
				}
			}
		}
		private void CheckedColumns_DragOver(object sender, DragEventArgs e)
		{
			_inDrag = true;

			Point newPoint = CheckedColumns.PointToClient(new Point(e.X, e.Y));
			int newIndex = CheckedColumns.IndexFromPoint(newPoint);

			// Refuses drops outside any item or on the item being dragged.
			e.Effect = (newIndex == -1 || newIndex == _dragStartItemIndex) ? DragDropEffects.None : DragDropEffects.Move;
		}
		private void CheckedColumns_DragDrop(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;

			if (_dragStartItemIndex == -1)
				return;

			Point newPoint = CheckedColumns.PointToClient(new Point(e.X, e.Y));
			int newIndex = CheckedColumns.IndexFromPoint(newPoint);

			if (_dragStartItemIndex == newIndex || newIndex == -1 || newIndex == _dragStartItemIndex)
				return;
			CheckedColumns.BeginUpdate();
			try
			{
				// Check state is read before removal and restored at the target. E.g. A,B,C,D
				// dragging A onto C gives B,C,A,D with A at index 2.
				object item = CheckedColumns.Items[_dragStartItemIndex];
				object newItem = CheckedColumns.Items[newIndex];
				bool itemChecked = (CheckedColumns.CheckedItems.IndexOf(item) != -1);

				// Dropping on the last item moves the item to the end of the list.
				if (newIndex == CheckedColumns.Items.Count - 1)
				{
					CheckedColumns.Items.Remove(item);
					CheckedColumns.Items.Add(item);
				}
				else
				{
					CheckedColumns.Items.Remove(item);
					CheckedColumns.Items.Insert(newIndex, item);
				}

				CheckedColumns.SetItemChecked(newIndex, itemChecked);
				CheckedColumns.SetSelected(newIndex, true);
				e.Effect = DragDropEffects.Move;
			}
			finally
			{
				CheckedColumns.EndUpdate();
			}
		}
		private void btOk_Click(object sender, EventArgs e)
		{
			// Marks the changes applied so OnClosing keeps the sort choice.
			_changesApplied = true;
			this.ApplyChanges();
		}

		private void chkAll_CheckStateChanged(object sender, EventArgs e)
		{
			if (_updateCount > 0)
				return;
			_updateCount++;
			try
			{
				// Because AllowGrayed is on, clicking can land on Indeterminate; it is turned into
				// Unchecked, so every item is cleared.
				if (chkAll.CheckState == CheckState.Indeterminate)
					chkAll.CheckState = CheckState.Unchecked;
				for (int i = 0; i < CheckedColumns.Items.Count; i++)
				{
					// ItemCheck events raised here return early, since _updateCount is held.
					CheckedColumns.SetItemChecked(i, chkAll.Checked);
				}
			}
			finally
			{
				_updateCount--;
			}
		}
		private void LB_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
		{
			if (_updateCount > 0)
				return;
			_updateCount++;
			try
			{
				// Derives the "all" state from the checked count, e.g. 3 of 5 checked gives
				// Indeterminate.
				if (CheckedColumns.CheckedIndices.Count == CheckedColumns.Items.Count)
					chkAll.CheckState = CheckState.Checked;
				else if (CheckedColumns.CheckedIndices.Count == 0)
					chkAll.CheckState = CheckState.Unchecked;
				else
					chkAll.CheckState = CheckState.Indeterminate;
			}
			finally
			{
				_updateCount--;
			}
		}
		private void chkSort_CheckedChanged(object sender, EventArgs e)
		{
			// Turning sorting off reloads in view order while keeping check marks.
			CheckedColumns.SortOrder = this.chkSort.Checked ? SortOrder.Ascending : SortOrder.None;
			if (!this.chkSort.Checked)
				this.FillItems(false);
		}

		#endregion
	}
}

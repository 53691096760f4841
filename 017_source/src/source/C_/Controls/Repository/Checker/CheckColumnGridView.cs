namespace Devart.Shell.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;

	public class CheckColumnGridView : CustomGridView
	{
		private readonly Dictionary<GridColumn, BaseCheckController> checkColumns = new Dictionary<GridColumn, BaseCheckController>();
		private readonly Dictionary<GridColumn, Dictionary<int, BaseCheckController>> groupCheckColumns = new Dictionary<GridColumn, Dictionary<int, BaseCheckController>>();

		public object Images { get; set; }
		private bool simulateMultiCheck;
		private int multiCheckLock;

		public event EventHandler<CheckChangedEventArgs> CheckChanged;

		public event EventHandler<GroupCheckToggledEventArgs> BeforeGroupCheckToggle;

		public event EventHandler<GroupCheckToggledEventArgs> GroupCheckToggled;

		protected override string ViewName => "CheckColumnGridView";

		public Dictionary<GridColumn, BaseCheckController> CheckColumns
		{
			get { return this.checkColumns; }
		}

		public Dictionary<GridColumn, Dictionary<int, BaseCheckController>> GroupCheckColumns
		{
			get { return this.groupCheckColumns; }
		}

		public bool SimulateMultiCheck
		{
			get { return this.simulateMultiCheck; }
			set { this.simulateMultiCheck = value; }
		}

		public static CheckEdit GetCheckEdit(GridColumn column)
		{
			if (column == null)
			{
				return null;
			}
			Type type = column.ColumnType;
			if (column.ColumnEdit is RepositoryItemCheckEdit || type == typeof(bool) || type == typeof(bool?))
			{
				return new CheckEdit();
			}
			return null;
		}

		public void AddCheckColumn(GridColumn column)
		{
			if (column != null && !this.checkColumns.ContainsKey(column))
			{
				this.checkColumns.Add(column, this.CreateCheckController(column));
				this.UpdateCheckStates(column);
			}
		}

		protected virtual BaseCheckController CreateCheckController(GridColumn column)
		{
			return new ColumnCheckController(column);
		}

		public void AddGroupCheckColumn(GridColumn column)
		{
			if (column != null && !this.groupCheckColumns.ContainsKey(column))
			{
				this.groupCheckColumns.Add(column, new Dictionary<int, BaseCheckController>());
			}
		}

		public bool IsCheckColumn(GridColumn column)
		{
			return column != null && this.checkColumns.ContainsKey(column);
		}

		public void ClearCheckColumns()
		{
			this.checkColumns.Clear();
		}

		public void ClearGroupCheckColumns()
		{
			this.groupCheckColumns.Clear();
		}

		public void SetCellCheckState(GridColumn column, int rowHandle, CheckState state)
		{
			ICheckable checkable = GetRowCellValue(rowHandle, column) as ICheckable;
			if (checkable == null)
			{
				SetRowCellValue(rowHandle, column, state == CheckState.Checked);
				return;
			}
			checkable.CheckState = state;
			UpdateCheckStates(column);
		}

		public virtual void UpdateCheckStates(GridColumn checkColumn)
		{
			BaseCheckController controller;
			if (checkColumn == null || !this.checkColumns.TryGetValue(checkColumn, out controller))
			{
				return;
			}
			controller.Reset();
			for (int rowHandle = 0; rowHandle < RowCount; rowHandle++)
			{
				controller.TotalCount++;
				CheckState state = ToCheckState(GetRowCellValue(rowHandle, checkColumn));
				if (state == CheckState.Checked)
				{
					controller.CheckedCount++;
				}
				else if (state == CheckState.Unchecked)
				{
					controller.UncheckedCount++;
				}
				else
				{
					controller.DisabledCount++;
				}
			}
			controller.UpdateState();
		}

		public virtual void OnBeforeGroupCheckToggle(GridColumn column, bool isChecked)
		{
			this.BeforeGroupCheckToggle?.Invoke(this, new GroupCheckToggledEventArgs(column, isChecked));
		}

		public virtual void OnGroupCheckToggled(GridColumn column, bool isChecked)
		{
			this.GroupCheckToggled?.Invoke(this, new GroupCheckToggledEventArgs(column, isChecked));
		}

		protected virtual void OnCheckChanged(CheckChangedEventArgs e)
		{
			this.CheckChanged?.Invoke(this, e);
		}

		protected override void RaiseCellValueChanged(CellValueChangedEventArgs e)
		{
			base.RaiseCellValueChanged(e);
			if (!this.IsCheckColumn(e.Column))
			{
				return;
			}
			if (this.SimulateMultiCheck && this.multiCheckLock == 0 && this.IsRowSelected(e.RowHandle) && this.SelectedRowsCount > 1)
			{
				this.multiCheckLock++;
				try
				{
					foreach (int rowHandle in GetSelectedRows())
					{
						if (rowHandle != e.RowHandle && ToCheckState(GetRowCellValue(rowHandle, e.Column)) != CheckState.Indeterminate)
						{
							SetRowCellValue(rowHandle, e.Column, e.Value);
						}
					}
				}
				finally
				{
					this.multiCheckLock--;
				}
			}
			this.UpdateCheckStates(e.Column);
			this.OnCheckChanged(new CheckChangedEventArgs(e.Column, e.RowHandle, GetDataSourceRowIndex(e.RowHandle), ToCheckState(e.Value)));
		}

		protected override void DoMouseSortColumn(GridColumn column, Keys key)
		{
			BaseCheckController controller;
			if (column != null && this.checkColumns.TryGetValue(column, out controller))
			{
				this.UpdateCheckStates(column);
				if (controller.ObjectState != DevExpress.Utils.Drawing.ObjectState.Disabled)
				{
					controller.Toggle();
				}
				return;
			}
			base.DoMouseSortColumn(column, key);
		}

		private static CheckState ToCheckState(object value)
		{
			if (value == null || value is DBNull)
			{
				return CheckState.Indeterminate;
			}
			if (value is CheckState)
			{
				return (CheckState) value;
			}
			bool result;
			if (value is bool)
			{
				result = (bool) value;
			}
			else if (!bool.TryParse(Convert.ToString(value), out result))
			{
				return CheckState.Indeterminate;
			}
			return result ? CheckState.Checked : CheckState.Unchecked;
		}

		private sealed class ColumnCheckController : BaseCheckController
		{
			public ColumnCheckController(GridColumn column) : base(column)
			{
			}

			public override void Toggle()
			{
				bool isChecked = this.State != CheckState.Checked;
				this.objectState = DevExpress.Utils.Drawing.ObjectState.Normal;
				this.view.OnBeforeGroupCheckToggle(this.Column, isChecked);
				for (int rowHandle = 0; rowHandle < this.view.RowCount; rowHandle++)
				{
					CheckState state = ToCheckState(this.view.GetRowCellValue(rowHandle, this.Column));
					if (state != CheckState.Indeterminate && (state == CheckState.Checked) != isChecked)
					{
						this.view.SetRowCellValue(rowHandle, this.Column, isChecked);
					}
				}
				this.view.UpdateCheckStates(this.Column);
				this.view.OnGroupCheckToggled(this.Column, isChecked);
			}
		}
	}
}

/*
 * Implements the group toggle for a check column. The subclass sets every cell through
 * ProcessCellsCheckState inside an update bracket, recounts in Update, and then the view
 * refreshes.
 */
namespace Devart.Shell.Controls
{
	using System.Windows.Forms;
	using DevExpress.Utils.Drawing;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid.Columns;

	public abstract class GroupCheckBaseController : BaseCheckController
	{
		public GroupCheckBaseController(GridColumn column) : base(column)
		{
		}

		public override void Toggle()
		{
			this.UpdateCells();
			this.view.RefreshData();
		}

		protected abstract void ProcessCellsCheckState(CheckState state, CheckEdit edit);

		protected abstract void Update(CheckState state);

		private void UpdateCells()
		{
			CheckEdit edit = CheckColumnGridView.GetCheckEdit(this.Column);
			if (edit == null)
			{
				return;
			}
			// Checked and Indeterminate both turn into Unchecked. Only Unchecked turns into
			// Checked.
			CheckState newState = this.State == CheckState.Checked || this.State == CheckState.Indeterminate ? CheckState.Unchecked : CheckState.Checked;
			this.objectState = ObjectState.Normal;
			this.view.OnBeforeGroupCheckToggle(this.Column, newState == CheckState.Checked);
			// A non-empty active filter needs a full view data update; otherwise only the data
			// controller is bracketed. The same test in finally picks the matching end call.
			if (this.view.ActiveFilterEnabled && !string.IsNullOrEmpty(this.view.ActiveFilterString))
			{
				this.view.BeginDataUpdate();
			}
			else
			{
				this.view.DataController.BeginUpdate();
			}
			try
			{
				this.ProcessCellsCheckState(newState, edit);
			}
			finally
			{
				if (this.view.ActiveFilterEnabled && !string.IsNullOrEmpty(this.view.ActiveFilterString))
				{
					this.view.EndDataUpdate();
				}
				else
				{
					this.view.DataController.CancelUpdate();
				}
			}
			this.Update(newState);
			// Uses State as Update has just set it, and sends no notification when the column has
			// no rows.
			if (this.TotalCount > 0L)
			{
				this.view.OnGroupCheckToggled(this.Column, this.State == CheckState.Checked);
			}
		}
	}
}

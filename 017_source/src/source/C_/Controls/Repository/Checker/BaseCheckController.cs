/*
 * Keeps a check column's row counts and turns them into a header check state and a hover state.
 * Subclasses implement Toggle, which ProcessMouseEvent calls. UpdateState reads the counts, so
 * they must be filled before it is called.
 */
namespace Devart.Shell.Controls
{
	using System.Windows.Forms;
	using DevExpress.Utils.Drawing;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;

	public abstract class BaseCheckController
	{
		protected CheckColumnGridView view;
		protected ObjectState objectState;
		private readonly GridColumn column;
		private long total;
		private long count;
		private long disabledCount;
		private long uncheckedCount;

		public abstract void Toggle();

		public BaseCheckController(GridColumn column)
		{
			this.view = (CheckColumnGridView) column.View;
			this.column = column;
		}

		public GridColumn Column
		{
			get { return this.column; }
		}

		public long TotalCount
		{
			get { return this.total; }
			set { this.total = value; }
		}

		public long CheckedCount
		{
			get { return this.count; }
			set { this.count = value; }
		}

		public long DisabledCount
		{
			get { return this.disabledCount; }
			set { this.disabledCount = value; }
		}

		public long UncheckedCount
		{
			get { return this.uncheckedCount; }
			set { this.uncheckedCount = value; }
		}

		/// <summary>
		/// Returns Disabled when there are no rows or every row is disabled, for example Total 5
		/// with Disabled 5. Otherwise it returns the hover state that ProcessMouseEvent keeps.
		/// </summary>
		public virtual ObjectState ObjectState
		{
			get
			{
				var T = this.TotalCount;
				if (T <= 0L || T <= this.DisabledCount)
				{
					return ObjectState.Disabled;
				}
				return this.objectState;
			}
		}

		public CheckState State
		{
			get { return this.state; }
			set { this.state = value; }
		}

		/// <summary>
		/// Compares only the enabled rows. Total 10 with Disabled 2 gives 8, so Checked 8 means
		/// Checked, Unchecked 8 means Unchecked, and anything else is Indeterminate. When there are
		/// no enabled rows, Checked wins.
		/// </summary>
		public void UpdateState()
		{
			long checkedCount = this.TotalCount - this.DisabledCount;
			if (checkedCount == this.CheckedCount)
			{
				State = CheckState.Checked;
				return;
			}
			State = checkedCount == this.UncheckedCount ? CheckState.Unchecked : CheckState.Indeterminate;
		}

		/// <summary>
		/// Does nothing while disabled. One event code sets Hot, another sets Normal and a third
		/// calls Toggle; any other code is ignored.
		/// </summary>
		public void ProcessMouseEvent(int eventType)
		{
			if (this.ObjectState == ObjectState.Disabled)
			{
				return;
			}
			if (eventType == 673)
			{
				this.objectState = ObjectState.Hot;
				return;
			}
			if (eventType == 675)
			{
				this.objectState = ObjectState.Normal;
				return;
			}
			if (eventType == 33)
			{
				this.Toggle();
			}
		}

		/// <summary>
		/// Clears only the counts. State and the hover state stay as they are.
		/// </summary>
		public void Reset()
		{
			this.TotalCount = 0;
			this.CheckedCount = 0;
			this.UncheckedCount = 0;
			this.DisabledCount = 0;
		}

		private CheckState state;
	}
}

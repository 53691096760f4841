/*
 * Fills the summary line with two counts: objects that will be synchronized and objects not
 * excluded by the filter. UpdateSyncObjectsInfo must run before SetSyncObjectsInfo, which ignores
 * its text argument and formats these counters instead.
 */
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Wizards;
using System.Windows.Forms;

namespace Devart.SytaTor.Compare.Wizards
{
	public class SchemaSynchronizationSummaryPage : DatabaseSynchronizationSummaryPage<SchemaComparisonObject>
	{
		private int syncObjectsCount;
		private int objectsCount;

		public SchemaSynchronizationSummaryPage(IWizard wizard) : base(wizard)
		{
		}

		protected override void UpdateSyncObjectsInfo()
		{
			// Example: one object included in the script, one skipped, and one excluded by the
			// filter and not included give counts of 1 and 2. The counters are independent, so a
			// filtered object pulled in as a dependency still counts as synchronized.
			this.syncObjectsCount = 0;
			this.objectsCount = 0;

			foreach (SchemaComparisonObject comparisonObject in this.synchronizationWizard.ComparisonObjects)
			{
				if (comparisonObject.Operation != SyncActions.Skip)
				{
					if (comparisonObject.CanIncludeInScript || comparisonObject.IncludedAsDependency)
					{
						this.syncObjectsCount++;
					}
				}

				if (!comparisonObject.ExcludedByFilter)
				{
					this.objectsCount++;
				}
			}
		}

		protected override void SetSyncObjectsInfo(string text)
		{
			base.SetSyncObjectsInfo(string.Format(CompareRes.DatabaseSynchronizationSummaryPage_lbSyncObjectsInfo_Text, this.syncObjectsCount, this.objectsCount));
		}
	}
}

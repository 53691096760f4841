/*
 * Adapts the shared synchronization output page to schema comparison, based on the target storage
 * type and the DisableDependencyAnalysis option. Overrides decide whether Continue is allowed,
 * whether both sides count as equal snapshots, and whether refresh-after is offered. On load, the
 * execute option is relabelled or hidden. Each toggle of the execute radio button runs
 * OnExecuteToDatabaseChanged, which updates the wizard's pages and buttons and the synchronization
 * options.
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
using System;
using System.Windows.Forms;

namespace Devart.SytaTor.Compare.Wizards
{
	public class SchemaSynchronizationOutputPage : DatabaseSynchronizationOutputPage<SchemaComparisonObject>
	{
		private SchemaSynchronizationWizard comparisonWizard;

		public SchemaSynchronizationOutputPage(IWizard wizard)
			: base(wizard)
		{
			this.comparisonWizard = (SchemaSynchronizationWizard)wizard;
			rbExecuteToDatabase.CheckedChanged += this.RbExecuteToDatabaseCheckedChanged;
		}

		protected override bool ShowSynchronizationDirection
		{
			get { return true; }
		}

		protected override int VerticalOffset
		{
			get { return 80; }
		}

		protected override bool CanContinue
		{
			get
			{
				// For a snapshot target, choosing to overwrite it blocks Continue. Disabled
				// dependency analysis blocks it in every case.
				bool enabled = base.CanContinue;

				if (this.comparisonWizard.TargetProvider.Type == SytaTor.StorageTypes.Snapshot)
				{
					enabled &= !this.rbExecuteToDatabase.Checked;
				}

				if (SytaTorUtils.GetOptionValue(this.databaseSynchronizationWizard.Options, "DisableDependencyAnalysis", false))
				{
					enabled = false;
				}

				return enabled;
			}
		}

		protected override bool SnapshotsEqual
		{
			get
			{
				// This is true only when both providers are snapshots and no object is included in
				// the script by default. One such object gives false, and the loop stops there.
				bool snapshotEquals = false;
				IMetadataProvider sourceProvider = this.comparisonWizard.SourceProvider;
				IMetadataProvider targetProvider = this.comparisonWizard.TargetProvider;

				if (sourceProvider is SnapshotMetadataProvider && targetProvider is SnapshotMetadataProvider)
				{
					snapshotEquals = true;

					foreach (IComparisonObject item in this.comparisonWizard.ComparisonObjects)
					{
						var comparisonItem = (SchemaComparisonObject)item;
						if (comparisonItem.IncludeInScriptByDefault)
						{
							snapshotEquals = false;
							break;
						}
					}
				}

				return snapshotEquals;
			}
		}

		protected override bool CanEnableRefreshAfter
		{
			// Refreshing afterwards is not offered when the target is a file.
			get { return this.comparisonWizard.TargetProvider.Type != SytaTor.StorageTypes.File; }
		}

		protected override void LoadStateInternal(bool reload)
		{
			base.LoadStateInternal(reload);

			IMetadataProvider targetStorage = this.comparisonWizard.TargetProvider;

			if (targetStorage.Type == SytaTor.StorageTypes.Snapshot)
			{
				this.rbExecuteToDatabase.Text = CompareSR.DatabaseSyncOutputPage_OverwriteSnapshot;
			}

			// The chained assignment shows or hides both controls together; Html, Excel and Array
			// targets hide them.
			this.rbExecuteToDatabase.Visible = 
				this.chkRefreshAfter.Visible = targetStorage.Type != SytaTor.StorageTypes.Html &&
				this.comparisonWizard.TargetProvider.Type != SytaTor.StorageTypes.Excel && 
				this.comparisonWizard.TargetProvider.Type != SytaTor.StorageTypes.Array;

			// CheckedChanged fires only on a change, so the current state is applied explicitly on
			// every load.
			this.OnExecuteToDatabaseChanged();

			if (SytaTorUtils.GetOptionValue(this.databaseSynchronizationWizard.Options, "DisableDependencyAnalysis", false))
			{
				ShowWarning(CompareSR.DisabledDependencyAnalisys);
			}
		}

		protected virtual void OnExecuteToDatabaseChanged()
		{
			if (this.comparisonWizard.TargetProvider.Type == SytaTor.StorageTypes.Snapshot)
			{
				// Overwriting a snapshot sets DisablePages, and UpdatePages applies it to the
				// wizard.
				this.comparisonWizard.DisablePages = rbExecuteToDatabase.Checked;
				this.comparisonWizard.UpdatePages();
			}

			this.UpdateButtons();

			// This runs after UpdateButtons, so Finish is turned on last when items are selected
			// and dependency analysis is enabled.
			if (databaseSynchronizationWizard.HasSelectedItem)
			{
				if (!SytaTorUtils.GetOptionValue(this.databaseSynchronizationWizard.Options, "DisableDependencyAnalysis", false))
				{
					this.comparisonWizard.SetButtonsState(WizardButtons.Finish, true);
				}
			}

			UpdateSynchronizationOptions(this.comparisonWizard.TargetProvider);
		}

		private void RbExecuteToDatabaseCheckedChanged(object sender, EventArgs e)
		{
			this.OnExecuteToDatabaseChanged();
		}
	}
}

/*
 * Wizard page where the user picks the source and target storages for a schema comparison, and
 * which keeps the SourceTargetControl and the wizard's SchemaComparison in step. LoadStateInternal
 * copies existing providers into the control's destinations while internalChanging silences change
 * handling. SaveState goes the other way, rebuilding a provider only when its destination reports
 * a change, then updates script-folder providers. BeforeLeavePageAsync opens both providers on a
 * background task. The PropertyChanged handler refreshes buttons, marks the wizard modified and
 * blocks Next/Finish while either side is source control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Devart;
using Devart.SytaTor.Controls;
using Devart.Shell;
using Devart.Shell.UI;
using Devart.Shell.Wizards;
using Devart.Shell.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Devart.SytaTor.Compare.Wizards
{
	public class SchemaComparisonSourceTargetPage : ComparisonConnectionsPage
	{
		private IContainer components = null;

		/// <summary>
		/// True only while LoadStateInternal writes providers into the control, so
		/// sourceTargetControl_PropertyChanged does not mark the wizard modified or change its
		/// sequence for those programmatic edits.
		/// </summary>
		private bool internalChanging;

		public virtual bool IsPageValid
		{
			get
			{
				return this.SourceTargetControl.IsValid;
			}
		}

		protected override StorageTypes SupportedTypes
		{
			get
			{
				StorageTypes supportedTypes = base.SupportedTypes;
				// Project is added only when both hold; IsProjectsSupported is virtual, so a
				// subclass returning false drops Project even if the service is registered.
				if (ServiceManager.IsServiceRegistered<IProjectService>() && this.IsProjectsSupported)
				{
					supportedTypes = supportedTypes | StorageTypes.Project;
				}
				return supportedTypes;
			}
		}

		protected override bool IsProjectsSupported
		{
			get
			{
				return true;
			}
		}

		public SchemaComparisonSourceTargetPage(IWizard wizard)
			: base(wizard)
		{
			Tracer.WriteInfoLine("Create SchemaComparisonSourceTargetPage");
			// Read before InitializeComponent; when StorageTypeItem.Count reports more than one
			// type, the control height grows from 184 to 265.
			StorageTypes supportedTypes = this.SupportedTypes;
			this.InitializeComponent();
			if (StorageTypeItem.Count(supportedTypes) > 1)
			{
				this.SourceTargetControl.Size = new Size(477, 265);
			}
			this.Wizard.SetProperty("PageSchemaComparisonSourceTarget", this);
		}

		/// <summary>
		/// Returns null when the control has no target destination, even if the passed destination
		/// is set; otherwise the result depends on CreateMetadataProvider and can still be null.
		/// </summary>
		public IMetadataProvider GetProvider(IDestination destination)
		{
			if (this.SourceTargetControl.TargetDestination != null)
			{
				return this.CreateMetadataProvider(destination);
			}
			return null;
		}

		public override void SaveState()
		{
			Tracer.WriteInfoLine("SaveState SchemaComparisonSourceTargetPage");
			SchemaComparison comparison = ((SchemaComparisonWizard)this.Wizard).SchemaComparison;
			// The existing provider object is kept unless NeedChangeProvider asks for a new one;
			// in this class CreateMetadataProvider only builds Database and Project providers and
			// returns null for other types unless overridden.
			if (this.SourceTargetControl.SourceDestination.NeedChangeProvider(comparison.SourceProvider))
			{
				comparison.SourceProvider = this.CreateMetadataProvider(this.SourceTargetControl.SourceDestination);
			}
			if (this.SourceTargetControl.TargetDestination.NeedChangeProvider(comparison.TargetProvider))
			{
				comparison.TargetProvider = this.CreateMetadataProvider(this.SourceTargetControl.TargetDestination);
			}
			base.SaveState();
			// The as-casts give null when a side is not a script folder; true marks the source
			// call and false the target call.
			ScriptFolderMetadataProvider scriptFolderMetadataProvider = comparison.SourceProvider as ScriptFolderMetadataProvider;
			base.UpdateScriptFolderProvider(scriptFolderMetadataProvider, true);
			scriptFolderMetadataProvider = (comparison.TargetProvider as ScriptFolderMetadataProvider);
			base.UpdateScriptFolderProvider(scriptFolderMetadataProvider, false);
		}

		/// <summary>
		/// For a Database destination the Database property gives the schema name and Connection
		/// the connection; the direct casts throw InvalidCastException if a property holds another
		/// type.
		/// </summary>
		protected virtual IMetadataProvider CreateMetadataProvider(IDestination destination)
		{
			if (destination.Type == StorageTypes.Database)
			{
				IDataConnectionSupport property = (IDataConnectionSupport)destination.GetProperty(DestinationProperty.Connection);
				return new DatabaseMetadataProvider((string)destination.GetProperty(DestinationProperty.Database), property);
			}
			if (destination.Type == StorageTypes.Project)
			{
				IDbProject property = (IDbProject)destination.GetProperty(DestinationProperty.Project);
				return new ProjectMetadataProvider(property);
			}
			return null;
		}

		protected override SourceTargetControl CreateSourceTargetControl()
		{
			return new SourceTargetControl(this.SupportedTypes, ((SchemaComparisonWizard)this.Wizard).Container, true, true, false);
		}

		/// <summary>
		/// Reverse of CreateMetadataProvider: copies provider settings into destination properties.
		/// The type picks the cast, so a provider not matching the type throws
		/// InvalidCastException; types not listed leave the destination unchanged.
		/// </summary>
		protected virtual void UpdateMetadataProvider(StorageTypes type, IDestination destination, IMetadataProvider provider)
		{
			if (type == StorageTypes.Database)
			{
				DatabaseMetadataProvider databaseMetadataProvider = (DatabaseMetadataProvider)provider;
				destination.SetProperty(DestinationProperty.Connection, databaseMetadataProvider.ConnectionSupport);
				destination.SetProperty(DestinationProperty.Database, databaseMetadataProvider.SchemaName);
				return;
			}
			if (type == StorageTypes.ScriptFolder)
			{
				ScriptFolderMetadataProvider scriptFolderMetadataProvider = (ScriptFolderMetadataProvider)provider;
				destination.SetProperty(DestinationProperty.Path, scriptFolderMetadataProvider.FolderPath);
				destination.SetProperty(DestinationProperty.ServerVersion, scriptFolderMetadataProvider.ServerVersion);
				destination.SetProperty(DestinationProperty.Collation, scriptFolderMetadataProvider.Collation);
				return;
			}
			if (type == StorageTypes.SourceControl)
			{
				ISourceControlMetadataProvider sourceControlMetadataProvider = (ISourceControlMetadataProvider)provider;
				destination.SetProperty(DestinationProperty.RepositoryInfo, sourceControlMetadataProvider.RepositoryInfo);
				destination.SetProperty(DestinationProperty.RevisionId, sourceControlMetadataProvider.RevisionId);
				return;
			}
			if (type == StorageTypes.Project)
			{
				destination.SetProperty(DestinationProperty.Project, ((ProjectMetadataProvider)provider).Project);
				return;
			}
			if (type == StorageTypes.VersionControlledSnapshot)
			{
				IVersionedSnapshotMetadataProvider versionedSnapshotMetadataProvider = (IVersionedSnapshotMetadataProvider)provider;
				destination.SetProperty(DestinationProperty.RepositoryInfo, versionedSnapshotMetadataProvider.RepositoryInfo);
				destination.SetProperty(DestinationProperty.RevisionId, versionedSnapshotMetadataProvider.RevisionId);
				destination.SetProperty(DestinationProperty.FileInVersionControlPath, versionedSnapshotMetadataProvider.FileInVersionControlPath);
			}
		}

		protected override void LoadStateInternal(bool reload)
		{
			Tracer.WriteInfoLine("SchemaComparisonSourceTargetPage LoadState reload = {0}", reload);
			this.internalChanging = true;
			if (reload)
			{
				SchemaComparison comparison = ((SchemaComparisonWizard)this.Wizard).SchemaComparison;
				if (comparison.SourceProvider != null)
				{
					// The storage type is set first and then read back from the control to choose
					// how the provider is unpacked.
					this.SourceTargetControl.SourceStorageType = comparison.SourceProvider.Type;
					this.UpdateMetadataProvider(this.SourceTargetControl.SourceStorageType, this.SourceTargetControl.SourceDestination, comparison.SourceProvider);
				}
				if (comparison.TargetProvider != null)
				{
					this.SourceTargetControl.TargetStorageType = comparison.TargetProvider.Type;
					this.UpdateMetadataProvider(this.SourceTargetControl.TargetStorageType, this.SourceTargetControl.TargetDestination, comparison.TargetProvider);
				}
			}
			// Cleared before UpdateButtons and the base load, so any PropertyChanged raised from
			// then on is handled as a normal change.
			this.internalChanging = false;
			this.UpdateButtons();
			base.LoadStateInternal(reload);
		}

		public override Task BeforeLeavePageAsync(CancellationToken cancellationToken)
		{
			// Runs on a thread-pool task and expects both providers to be non-null, as SaveState
			// leaves them. Backup providers are not opened here. Cancellation is checked only
			// between the two opens, so a cancel during the source Open takes effect before the
			// target is opened.
			return Task.Factory.StartNew(() => 
			{
				SchemaComparison baseObj = ((SchemaComparisonWizard)this.Wizard).SchemaComparison;

				if (baseObj.SourceProvider.Type != StorageTypes.Backup)
				{
					baseObj.SourceProvider.Open();
				}
				cancellationToken.ThrowIfCancellationRequested();
				if (baseObj.TargetProvider.Type != StorageTypes.Backup)
				{
					baseObj.TargetProvider.Open();
				}
			});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void sourceTargetControl_PropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
		{
			if (!this.internalChanging)
			{
				this.UpdateButtons();
				((Devart.Shell.Wizards.Wizard)this.Wizard).SetModified();
				((Devart.Shell.Wizards.Wizard)this.Wizard).ChangeSequence();
			}
			// Runs even while internalChanging is set. Source control on either side disables both
			// Next and Finish; otherwise only Next is re-enabled and Finish is left as it was.
			if (e.PropertyId == DestinationProperty.Type)
			{
				if (this.SourceTargetControl.SourceStorageType == StorageTypes.SourceControl || this.SourceTargetControl.TargetStorageType == StorageTypes.SourceControl)
				{
					base.Wizard.SetButtonsState(WizardButtons.Next | WizardButtons.Finish, false);
					return;
				}
				base.Wizard.SetButtonsState(WizardButtons.Next, true);
			}
		}

		/// <summary>
		/// Same test as IsPageValid, so both report the control's validity.
		/// </summary>
		protected override bool CanContinue
		{
			get
			{
				return this.SourceTargetControl.IsValid;
			}
		}

		/// <summary>
		/// The PropertyChanged handler is attached here, once per page, and the control fills the
		/// page through DockStyle.Fill.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			((Control)this.SourceTargetControl).SuspendLayout();
			((Control)this).SuspendLayout();
			((Control)this.SourceTargetControl).TabIndex = 0;
			((Control)this.SourceTargetControl).Location = new Point(6, 5);
			((Control)this.SourceTargetControl).Size = new Size(477, 184);
			((Control)this.SourceTargetControl).Name = "sourceTargetControl";
			this.SourceTargetControl.PropertyChanged += new EventHandler<PropertyChangedEventArgs<DestinationProperty>>(this.sourceTargetControl_PropertyChanged);
			((Control)this.SourceTargetControl).Dock = DockStyle.Fill;
			((Control)this).Controls.Add((Control)this.SourceTargetControl);
			((Control)this).Name = "SchemaComparisonSourceTargetPage";
			((Control)this.SourceTargetControl).ResumeLayout(false);
			((Control)this.SourceTargetControl).PerformLayout();
			((Control)this).ResumeLayout(false);
			((Control)this).PerformLayout();
		}
	}
}

/*
 * A wizard page where the user picks the source and target storages of a data comparison, and
 * which carries those choices between its SourceTargetControl and the controller's DataComparison.
 * On reload, LoadStateInternal copies the type, connection support and schema name of the
 * comparison's existing providers into the control's destinations. SaveState works the other way:
 * it builds a new provider only for a destination that reports it needs one, then passes any
 * script-folder providers on. Both methods share the dataComparison field, and every property
 * change in the control refreshes the buttons and marks the wizard modified.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor.Controls;
using System.ComponentModel;

using Devart.Shell.Wizards;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.Compare.Wizards
{
    /// <summary>
    /// The Wizard's Connections page.
    /// </summary>
    public class DataComparisonConnectionsPage : ComparisonConnectionsPage
    {
        /// <summary>
        /// The comparison being edited; LoadStateInternal sets it from the controller on each load,
        /// and SaveState fetches it from the controller if it is still null.
        /// </summary>
        protected DataComparison dataComparison;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="wizard">The Wizard.</param>
        public DataComparisonConnectionsPage(IWizard wizard)
            : base(wizard)
        {
            Tracer.WriteInfoLine("ConnectionsPage: Create.");

            InitializeComponent();
            LocalizeComponents();

            var controller = ((DataComparisonWizard)Wizard).Controller;
            DataComparison comparison = controller.DataComparison;
            // Captions are swapped only when a comparison exists and its direction is explicitly
            // target-to-source; a null comparison keeps the default captions.
            if (comparison != null && comparison.SourceToTargetDirection == false)
            {
                this.SetTargetToSourceDirection();
            }
        }

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, not from a finalizer, and
		/// then lets the base class release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Determines if the user can continue / the Next wizard button should be enabled.
        /// </summary>
        protected override bool CanContinue
        {
            // Next is enabled exactly when the source/target control reports valid input; no other
            // page state is checked.
            get { return SourceTargetControl.IsValid; }
        }

        /// <summary>
        /// Creates IMetadataProvider for specified destination.
        /// </summary>
        /// <param name="destination">Required storage destination.</param>
        /// <returns>Created provider or null.</returns>
        public IMetadataProvider GetProvider(IDestination destination)
        {
            // A null destination returns null without reaching CreateMetadataProvider, which reads
            // destination.Type and would otherwise throw.
            if (destination != null)
                return CreateMetadataProvider(destination);
            else
                return null;
        }

        /// <summary>
        /// Saves the state to the document.
        /// </summary>
        public override void SaveState()
        {
            Tracer.WriteInfoLine("ConnectionsPage: Save state.");

            var controller = ((DataComparisonWizard)Wizard).Controller;
            if (this.dataComparison == null)
                this.dataComparison = controller.DataComparison;
            // The destination decides whether the current provider still matches it; if not, the
            // comparison keeps its existing provider object.
            if (SourceTargetControl.SourceDestination.NeedChangeProvider(this.dataComparison.SourceProvider))
            {
                // For a destination that is not a database, the base implementation of
                // CreateMetadataProvider returns null, so the provider here becomes null unless a
                // derived class overrides it.
                this.dataComparison.SourceProvider = CreateMetadataProvider(SourceTargetControl.SourceDestination);
            }

            if (SourceTargetControl.TargetDestination.NeedChangeProvider(this.dataComparison.TargetProvider))
            {
                this.dataComparison.TargetProvider = CreateMetadataProvider(SourceTargetControl.TargetDestination);
            }

            base.SaveState();

            // The as casts give null for providers that are not script-folder providers; the flag
            // is true for the source side and false for the target side.
            this.UpdateScriptFolderProvider(this.dataComparison.SourceProvider as ScriptFolderMetadataProvider, true);
            this.UpdateScriptFolderProvider(this.dataComparison.TargetProvider as ScriptFolderMetadataProvider, false);
        }

        /// <summary>
        /// Sets the swapped source target directions.
        /// </summary>
        protected virtual void SetTargetToSourceDirection()
        {
            // Swaps only the captions, so the left-hand storage is labelled Target and the
            // right-hand one Source; the destinations themselves stay as they are.
            SourceTargetControl.SourceStorageCaption = GlossaryRes.Target;
            SourceTargetControl.TargetStorageCaption = GlossaryRes.Source;
        }

        /// <summary>
        /// Creates a new metadata provider for the specified destination.
        /// </summary>
        /// <param name="destination">The source destination point.</param>
        /// <returns>The new instance.</returns>
        protected virtual IMetadataProvider CreateMetadataProvider(IDestination destination)
        {
            // Only database storage is handled here; every other type falls through to null, and
            // derived classes can extend this.
            if (destination.Type == StorageTypes.Database)
            {
                IDataConnectionSupport connectionSupport =
                    (IDataConnectionSupport)destination.GetProperty(DestinationProperty.ConnectionSupport);
                return new DatabaseMetadataProvider(
                    (string)destination.GetProperty(DestinationProperty.SchemaName),
                     connectionSupport);
            }

            return null;
        }

        /// <summary>
        /// Creates a new SourceTargetControl instance. Could be overridden on derived classes.
        /// </summary>
        /// <returns>The new instance.</returns>
        protected override SourceTargetControl CreateSourceTargetControl()
        {
            DataComparisonWizard wizard = (DataComparisonWizard)Wizard;
            // The controller's AllowEditConnections setting is passed on to decide whether
            // connections can be edited on this page.
            return new SourceTargetControl(SupportedTypes, wizard.Container, wizard.Controller.AllowEditConnections, false, false);
        }

        /// <summary>
        /// Loads the state from the document.
        /// </summary>
        /// <param name="reload">Determines whether the window state was reloaded from the document previously.</param>
        protected override void LoadStateInternal(bool reload)
        {
            Tracer.WriteInfoLine("ConnectionsPage: Load state, reload = {0}.", reload);
            var controller = ((DataComparisonWizard)Wizard).Controller;
            // Reassigned on every load, so a later SaveState works on the controller's current
            // comparison.
            dataComparison = controller.DataComparison;
            // Destinations are filled from the stored providers only on a reload; a first load
            // leaves the control's defaults untouched.
            if (reload && dataComparison != null)
            {
                IDestination sourceDestination = SourceTargetControl.SourceDestination;
                if (dataComparison.SourceProvider != null)
                {
                    // The storage type is set before the destination is read and updated, so the
                    // settings are copied into the destination that matches the provider's type.
                    SourceTargetControl.SourceStorageType = dataComparison.SourceProvider.Type;
                    UpdateMetadataProvider(SourceTargetControl.SourceDestination, dataComparison.SourceProvider);
                }

                IDestination targetDestination = SourceTargetControl.TargetDestination;
                if (dataComparison.TargetProvider != null)
                {
                    SourceTargetControl.TargetStorageType = dataComparison.TargetProvider.Type;
                    UpdateMetadataProvider(SourceTargetControl.TargetDestination, dataComparison.TargetProvider);
                }
            }

            this.UpdateButtons();

            // The buttons are updated before the base load runs.
            base.LoadStateInternal(reload);
        }

        /// <summary>
        /// Updates the destination instance state.
        /// </summary>
        /// <param name="destination">The destination instance to update.</param>
        /// <param name="provider">The metadata provider to get data.</param>
        protected virtual void UpdateMetadataProvider(IDestination destination, IMetadataProvider provider)
        {
            // Only database providers carry connection support and a schema name; for any other
            // provider the destination is left unchanged.
            DatabaseMetadataProvider databaseProvider = provider as DatabaseMetadataProvider;
            if (databaseProvider == null)
                return;
            destination.SetProperty(DestinationProperty.ConnectionSupport, databaseProvider.ConnectionSupport);
            destination.SetProperty(DestinationProperty.SchemaName, databaseProvider.SchemaName);
        }

        /// <summary>
        /// Docks the shared control to fill the page and routes its PropertyChanged events to
        /// Destination_PropertyChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SourceTargetControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // SourceTargetControl
            // 
            this.SourceTargetControl.TabIndex = 0;
            this.SourceTargetControl.Location = new System.Drawing.Point(6, 15);
            this.SourceTargetControl.Size = new System.Drawing.Size(477, 184);
            this.SourceTargetControl.Name = "sourceTargetControl";
            this.SourceTargetControl.PropertyChanged += (o, e) => Destination_PropertyChanged(o, e);
            this.SourceTargetControl.Dock = DockStyle.Fill;
            this.Controls.Add(this.SourceTargetControl);
            this.Name = "DataComparisonConnectionsPage";
            this.SourceTargetControl.ResumeLayout(false);
            this.SourceTargetControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void LocalizeComponents()
        {
        }

        /// <summary>
        /// The buttons are refreshed on every change, but SetModified is skipped while the page is
        /// loading, so filling the control from the document does not mark it modified.
        /// </summary>
        private void Destination_PropertyChanged(object sender, EventArgs e)
        {
            this.UpdateButtons();
            if (!IsLoading)
                ((Wizard)Wizard).SetModified();
        }
    }
}

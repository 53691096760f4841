/*
 * Base wizard page holding a source and target selector created by the derived page. It copies the
 * server version and collation from a chosen destination into a scripts folder metadata provider.
 */
using Devart.SytaTor.Controls;
using Devart.Shell.Wizards;
using System.Windows.Forms;

namespace Devart.SytaTor.Compare.Wizards
{
    public abstract class ComparisonConnectionsPage : WizardPage
    {
        protected abstract SourceTargetControl CreateSourceTargetControl();
        
        SourceTargetControl sourceTargetControl;
        public SourceTargetControl SourceTargetControl
        {
            get { return this.sourceTargetControl; }
            protected set { this.sourceTargetControl = value; }
        }

        /// <summary>
        /// By default only data sources are offered; derived pages may widen this.
        /// </summary>
        protected virtual StorageTypes SupportedTypes
        {
            get
            {
                return StorageTypes.DataSource;
            }
        }

        protected virtual bool IsProjectsSupported
        {
            get { return false; }
        }        

        public ComparisonConnectionsPage(Devart.Shell.IWizard wizard)
            : base(wizard)
        {
            // The abstract factory runs inside the base constructor, before the derived
            // constructor body, so it must not rely on state set there.
            this.SourceTargetControl = this.CreateSourceTargetControl();
        }

        protected void UpdateScriptFolderProvider(ScriptFolderMetadataProvider scriptFolderProvider, bool isSource)
        {
            // A null provider is a no-op.
            if (scriptFolderProvider == null)
                return;

            var selectedDestination = isSource ? SourceTargetControl.SourceDestination : SourceTargetControl.TargetDestination;
            // If the chosen side is in compatibility mode, settings come from the opposite side
            // instead. For example, a source in compatibility mode makes the source scripts folder
            // take the target's server version and collation.
            if (selectedDestination.IsPropertySupported(DestinationProperty.CompatibilityMode) && (bool)selectedDestination.GetProperty(DestinationProperty.CompatibilityMode))
                selectedDestination = isSource ? SourceTargetControl.TargetDestination : SourceTargetControl.SourceDestination;

            UpdateScriptFolderProvider(scriptFolderProvider, selectedDestination);
        }

        protected virtual void UpdateScriptFolderProvider(ScriptFolderMetadataProvider provider, IDestination destination)
        {
            // ServerVersion is converted with ToString, while Collation must already be a string.
            provider.ServerVersion = destination.GetProperty(DestinationProperty.ServerVersion).ToString();
            provider.Collation = (string)destination.GetProperty(DestinationProperty.Collation);
        }
    }
}

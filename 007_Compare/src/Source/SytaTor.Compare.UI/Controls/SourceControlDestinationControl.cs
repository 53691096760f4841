/*
 * A WinForms control lets the user pick a version-control repository, a revision, a server version
 * and a collation as a compare destination, and keeps a lazily resolved
 * SourceControlMetadataProvider in step with those choices. Repository choice lives in an
 * IVersionControlSelector resolved from the container. When the selector reports a change, this
 * control passes the repository info to the provider, enables the revision controls and loads
 * metadata if the detected repository is of a supported type. Callers read and write state by
 * DestinationProperty key through GetProperty and SetProperty, and UpdateProperty pushes control
 * values into the provider. NeedChangeProvider, Equals and CopyFrom compare or transfer state
 * between destinations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor.Compare;
using Devart.SytaTor.VersionControl;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Controls
{
    /// <summary>
    /// A user control, that provides a source control compare destination.
    /// </summary>
    public partial class SourceControlDestinationControl : ScalableControl, IDestination, IBindablePropertyProvider<DestinationProperty>
    {
        /// <summary>
        /// Used to resolve the metadata provider lazily and to create the revision history dialog
        /// on demand.
        /// </summary>
        private IIocContainer container;
        /// <summary>
        /// Backing field for MetadataProvider; stays null until that property is first read.
        /// </summary>
        private SourceControlMetadataProvider metadataProvider;
        /// <summary>
        /// Maps the server-version combo's display text to the value handed to the provider;
        /// lookups use the dictionary indexer, so text that is not a key throws
        /// KeyNotFoundException.
        /// </summary>
        protected Dictionary<string, string> serverVersions;
        /// <summary>
        /// Repository selector; it is the same object as the designer field versionControlSelector
        /// and is the source of RepositoryInfo and IsRepoValid.
        /// </summary>
        private readonly IVersionControlSelector _cbRepo;
        /// <summary>
        /// Items shown by the revision combo: the head entry is added first, revisions picked from
        /// the history dialog go right after it, and ids set through SetProperty are appended at
        /// the end.
        /// </summary>
        private readonly List<string> _allowedRevisions = new List<string>();
        /// <summary>
        /// Set only through SetProperty(SupportsVirtualDatabse); it decides whether the
        /// virtual-database checkbox is shown.
        /// </summary>
        private bool supportsVirtualDatabase;

        /// <summary>
        /// Occurs when changing the destination properties that are in the binding list.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> BindablePropertyChanged;

        /// <summary>
        /// Gets the type of this metadata provider.
        /// </summary>
        public StorageTypes Type => StorageTypes.SourceControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceControlDestinationControl"/> class.
        /// </summary>
        /// <param name="container">A DI container, from which to resolve the control dependencies.</param>
        public SourceControlDestinationControl(IIocContainer container)
        {
            #region set up globalization and localization

            // The selector is resolved and assigned to the designer field before
            // InitializeComponent, so that field already holds the resolved instance when the
            // component setup runs.
            _cbRepo = (IVersionControlSelector) container.Resolve<IVersionControlSelector>();
            versionControlSelector = (ImageComboBoxWithActiveItem) _cbRepo;

            InitializeComponent();
            InitializeLocalization();

            #endregion

            Guard.ArgumentNotNull(container, "container");
            this.container = container;

            // Every selector property change is routed to cbRepo_BindablePropertyChanged, which
            // keeps the provider and the revision controls in sync.
            _cbRepo.BindablePropertyChanged += cbRepo_BindablePropertyChanged;

            // The head entry is always present so that "no specific revision" can be chosen;
            // CurrentRevisionId turns it into null.
            _allowedRevisions.Add(VersionControlSR.HeadRevisionComboboxItem);
            // The active item is the entry whose press raises ActiveItemPressed, which opens the
            // revision history dialog.
            cbRevision.Properties.ActiveItem = VersionControlSR.SelectRevisionComboboxItem;
            // The getter ignores its bool argument and returns the list instance itself, so later
            // inserts and appends show up in the dropdown without rebinding.
            cbRevision.ObjectsGetter = new Func<bool, ICollection>((_) => _allowedRevisions);
            cbRevision.SetValue(VersionControlSR.HeadRevisionComboboxItem);
        }

        /// <summary>
        /// Resolves the provider on first access and caches it; the cast throws
        /// InvalidCastException if the container returns another ISourceControlMetadataProvider
        /// implementation.
        /// </summary>
        protected SourceControlMetadataProvider MetadataProvider
        {
            get
            {
                if (metadataProvider == null)
                {
                    metadataProvider = (SourceControlMetadataProvider) container.Resolve<ISourceControlMetadataProvider>();
                }

                return metadataProvider;
            }
        }
        private IRepositoryInfo RepositoryInfo => (IRepositoryInfo) _cbRepo.GetProperty(DestinationProperty.DetectedRepositoryInfo);
        /// <summary>
        /// Unboxes the selector's value, so a null result throws rather than reading as false.
        /// </summary>
        private bool IsRepoValid => (bool) _cbRepo.GetProperty(DestinationProperty.IsValid);
        /// <summary>
        /// Maps the selected item to a revision id for the provider: an item equal to the head
        /// entry (ignoring case) gives null, any other item such as "abc123" is returned unchanged.
        /// </summary>
        private string CurrentRevisionId
        {
            get
            {
                string revisionId = Convert.ToString(cbRevision.SelectedItem);
                return string.Equals(revisionId, VersionControlSR.HeadRevisionComboboxItem, StringComparison.OrdinalIgnoreCase) ? null : revisionId;
            }
        }

        /// <summary>
        /// Always reports LockChangeStorageTypeButtons, whatever actually changed, so listeners
        /// learn only that something changed.
        /// </summary>
        private void OnBindablePropertyChanged()
        {
            this.BindablePropertyChanged?.Invoke(this, new PropertyChangedEventArgs<DestinationProperty>(DestinationProperty.LockChangeStorageTypeButtons));
        }

        /// <summary>
        /// Opens the history dialog; Initialize runs in the Shown handler, so the dialog receives
        /// the repository info current at display time, and the using block disposes the form
        /// afterwards.
        /// </summary>
        private void cbRevision_ActiveItemPressed(object sender, ActiveItemPressedEventArgs e)
        {
            using (var revisionHistoryForm = container.Resolve<IRevisionHistoryForm>())
            {
                ((Form)revisionHistoryForm).Shown += (shownSender, shownArgs) =>
                {
                    revisionHistoryForm.Initialize(RepositoryInfo);
                };

                // A cancelled dialog leaves the list, the selection and the provider untouched and
                // raises no event.
                if (((Form)revisionHistoryForm).ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    var revision = revisionHistoryForm.SelectedRevision;
                    Guard.ArgumentNotNull(revision, "Revision");

                    // Removes an existing entry with the same id, ignoring case, so picking a
                    // revision twice moves it instead of duplicating it.
                    _allowedRevisions.RemoveAll((availableRevision) => string.Equals(availableRevision, revision.RevisionId, StringComparison.OrdinalIgnoreCase));
                    // Inserts right after the head entry: with [Head, r1], picking r2 gives [Head,
                    // r2, r1]. If the removal above dropped the head entry, IndexOf returns -1 and
                    // the id goes to index 0.
                    _allowedRevisions.Insert(_allowedRevisions.IndexOf(VersionControlSR.HeadRevisionComboboxItem) + 1, revision.RevisionId);
                    cbRevision.SetValue(revision.RevisionId);
                }
                finally
                {
                    // Runs even when the Guard throws for a null revision, so listeners are
                    // notified on every confirmed dialog.
                    OnBindablePropertyChanged();
                }
            }
        }

        private void cbRepo_BindablePropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
        {
            // The provider's repository is refreshed on every selector change, not only when the
            // detected repository changes.
            MetadataProvider.RepositoryInfo = RepositoryInfo;
            // The revision label and combo are usable only when the selector reports a valid
            // repository and one is actually set.
            lbRevision.Enabled = cbRevision.Enabled = IsRepoValid && MetadataProvider.RepositoryInfo != null;

            // Metadata is loaded only for a newly detected repository of a supported type;
            // IsRepoTypeSupported shows a warning for unsupported types and skips the load.
            if (e.PropertyId == DestinationProperty.DetectedRepositoryInfo && IsRepoTypeSupported())
            {
                MetadataProvider.Load();
            }

            OnBindablePropertyChanged();
        }

        private bool IsRepoTypeSupported()
        {
            // A missing repository counts as supported, so no warning is shown and the caller goes
            // on to Load.
            if (RepositoryInfo == null)
            {
                return true;
            }

            switch (RepositoryInfo.VersionControl)
            {
                case VersionControlType.DevartVersioning:
                    ServiceManager.Messages.ShowWarning(this, CompareSR.CompareWorkingFolderNotAllowed);
                    return false;
                case VersionControlType.Unknown:
                    ServiceManager.Messages.ShowWarning(this, VersionControlSR.SpecifiedVersionControlSystemIsNotSupported);
                    return false;
                default: return true;
            }
        }

        /// <summary>
        /// Shows the checkbox only when virtual databases are supported; collation and server
        /// version stay editable unless the checkbox is both visible and checked.
        /// </summary>
        private void SupportsVirtualDatabaseChanged()
        {
            chkUseAnotherProps.Visible = supportsVirtualDatabase;
            cbDefaultCollation.Enabled = cbServerVersion.Enabled = !chkUseAnotherProps.Checked || !chkUseAnotherProps.Visible;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid, i.e. contains required valid information.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Checks only presence and repository type; it does not consult the selector's
                // IsValid flag that IsRepoValid reads.
                if (RepositoryInfo == null
                || RepositoryInfo.VersionControl == VersionControlType.DevartVersioning
                || RepositoryInfo.VersionControl == VersionControlType.Unknown)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can be copied to other instances.
        /// </summary>
        public bool CanCopy => true;

        /// <summary>
        /// Gets a value indicating whether this instance is busy with some process and it's impossible to copy this instance to other instance.
        /// </summary>
        public bool IsBusy => false;

        /// <summary>
        /// Determines whether the specified property is supported.
        /// </summary>
        /// <param name="destinationProperty">Destination property, which support depends on the type of this control.</param>
        /// <returns>
        ///   <c>true</c> if the specified property is supported; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPropertySupported(DestinationProperty destinationProperty)
        {
            // SupportsVirtualDatabse and VirtualDatabaseText are handled by GetProperty or
            // SetProperty but are not listed here, so this method returns false for them.
            switch (destinationProperty)
            {
                case DestinationProperty.DetectedRepositoryInfo:
                case DestinationProperty.RevisionId:
                case DestinationProperty.Collation:
                case DestinationProperty.ServerVersion:
                case DestinationProperty.UseVirtualDatabase:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gets the value of the specified destination property.
        /// </summary>
        /// <param name="destinationProperty">The destination property, which value to get.</param>
        /// <returns>
        /// The value of the specified destination property.
        /// </returns>
        public virtual object GetProperty(DestinationProperty destinationProperty)
        {
            // Values come straight from the controls or the selector; any key not listed throws
            // NotImplementedException.
            switch (destinationProperty)
            {
                case DestinationProperty.DetectedRepositoryInfo:
                    return RepositoryInfo;
                case DestinationProperty.RevisionId:
                    return CurrentRevisionId;
                case DestinationProperty.ServerVersion:
                    // Translates the combo text through serverVersions, so the returned value can
                    // differ from the text shown.
                    return serverVersions[cbServerVersion.Text];
                case DestinationProperty.Collation:
                    return cbDefaultCollation.EditValue;
                case DestinationProperty.SupportsVirtualDatabse:
                    return supportsVirtualDatabase;
                case DestinationProperty.UseVirtualDatabase:
                    return chkUseAnotherProps.Checked;
                default: 
                    throw new NotImplementedException(destinationProperty.ToString());
            }
        }

        /// <summary>
        /// Sets the specified destination property to the specified value.
        /// </summary>
        /// <param name="destinationProperty">The destination property to set the value of.</param>
        /// <param name="value">The value to set.</param>
        public virtual void SetProperty(DestinationProperty destinationProperty, object value)
        {
            switch (destinationProperty)
            {
                case DestinationProperty.DetectedRepositoryInfo:
                    // Delegated to the selector, which holds the repository state that
                    // RepositoryInfo reads back.
                    _cbRepo.SetProperty(DestinationProperty.DetectedRepositoryInfo, value);
                    break;
                case DestinationProperty.RevisionId:
                    var revisionId = (string)value;
                    // A null or empty id selects the head entry.
                    cbRevision.EditValue = string.IsNullOrEmpty(revisionId) ? VersionControlSR.HeadRevisionComboboxItem : revisionId;
                    // An id not yet in the list is appended at the end and then selected. This
                    // Contains check is case-sensitive, unlike the removal in the history-dialog
                    // handler.
                    if (!_allowedRevisions.Contains(revisionId) && !string.IsNullOrEmpty(revisionId))
                    {
                        _allowedRevisions.Add(revisionId);
                        cbRevision.SetValue(revisionId);
                    }
                    break;
                case DestinationProperty.Collation:
                    cbDefaultCollation.EditValue = (string)value;
                    break;
                case DestinationProperty.ServerVersion:
                    // Null, empty or non-string values are ignored, so the current server version
                    // stays selected.
                    if (!string.IsNullOrEmpty(value as string))
                    {
                        cbServerVersion.EditValue = value;
                    }
                    break;
                case DestinationProperty.SupportsVirtualDatabse:
                    supportsVirtualDatabase = (bool) value;
                    // Refreshes checkbox visibility and the enabled state of the collation and
                    // server-version combos at once.
                    SupportsVirtualDatabaseChanged();
                    break;
                case DestinationProperty.UseVirtualDatabase:
                    chkUseAnotherProps.Checked = (bool) value;
                    break;
                case DestinationProperty.VirtualDatabaseText:
                    chkUseAnotherProps.Text = (string) value;
                    break;
                default:
                    throw new NotImplementedException(destinationProperty.ToString());
            }
        }

        /// <summary>
        /// Notifies metadata provider to update the specified destination property.
        /// </summary>
        /// <param name="destinationProperty">
        /// The destination property to change.
        /// </param>
        public void UpdateProperty(DestinationProperty destinationProperty)
        {
            // Reads each value through GetProperty, so the provider receives the same mapped
            // values callers see, such as null for the head revision. Keys without a case,
            // including IsConnected and IsValid, leave the provider unchanged.
            switch (destinationProperty)
            {
                case DestinationProperty.DetectedRepositoryInfo:
                    MetadataProvider.RepositoryInfo = (IRepositoryInfo)GetProperty(DestinationProperty.DetectedRepositoryInfo);
                    break;
                case DestinationProperty.RevisionId:
                    MetadataProvider.RevisionId = (string)GetProperty(DestinationProperty.RevisionId);
                    break;
                case DestinationProperty.ServerVersion:
                    MetadataProvider.ServerVersion = (string)GetProperty(DestinationProperty.ServerVersion);
                    break;
                case DestinationProperty.Collation:
                    MetadataProvider.Collation = (string)GetProperty(DestinationProperty.Collation);
                    break;
                case DestinationProperty.IsConnected:
                case DestinationProperty.IsValid:
                    break;
            }
        }

        /// <summary>
        /// Determines whether it is necessary to change the current metadata provider to the specified provider.
        /// </summary>
        /// <param name="provider">The metadata provider, to which this instance is compared. Can be null.</param>
        /// <returns>
        /// <c>true</c> if it is necessary to change the current provider to the specified provider; otherwise, <c>false</c>.
        /// </returns>
        public bool NeedChangeProvider(IMetadataProvider provider)
        {
            // A missing provider or one for a different storage type always needs replacing.
            if (provider == null || provider.Type != StorageTypes.SourceControl)
            {
                return true;
            }

            // Revision ids are compared ordinally and case-sensitively, and RepositoryInfo by
            // reference, since interface types use reference equality. Collation and server
            // version are compared with this control's own provider.
            var sourceControlMetadataProvider = (SourceControlMetadataProvider) provider;
            return !string.Equals(sourceControlMetadataProvider.RevisionId, CurrentRevisionId, StringComparison.Ordinal)
                       || sourceControlMetadataProvider.RepositoryInfo != RepositoryInfo
                       || sourceControlMetadataProvider.Collation != MetadataProvider.Collation
                       || sourceControlMetadataProvider.ServerVersion != MetadataProvider.ServerVersion;
        }

        /// <summary>
        /// Only another instance of this control can be equal. Combo texts are compared ignoring
        /// case, then repositories: the same reference, including both null, is equal; a single
        /// null is not; otherwise their ToString results are compared ignoring case.
        /// </summary>
        public bool Equals(IDestination target)
        {
            SourceControlDestinationControl sourceControlTarget = target as SourceControlDestinationControl;
            if (sourceControlTarget == null)
            {
                return false;
            }

            if (!string.Equals(cbRevision.Text, sourceControlTarget.cbRevision.Text, StringComparison.OrdinalIgnoreCase)
                || !string.Equals(cbServerVersion.Text, sourceControlTarget.cbServerVersion.Text, StringComparison.OrdinalIgnoreCase)
                || !string.Equals(cbDefaultCollation.Text, sourceControlTarget.cbDefaultCollation.Text, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var thisRepositoryInfo = RepositoryInfo;
            var targetRepositoryInfo = sourceControlTarget.RepositoryInfo;

            if (thisRepositoryInfo == targetRepositoryInfo)
            {
                return true;
            }

            if (thisRepositoryInfo == null || targetRepositoryInfo == null)
            {
                return false;
            }

            return string.Equals(thisRepositoryInfo.ToString(), targetRepositoryInfo.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The repository is copied first so the selector is updated before the revision, collation
        /// and server version. The source must implement IBindablePropertyProvider, or the cast
        /// throws. Virtual-database settings are not copied.
        /// </summary>
        public void CopyFrom(IDestination source)
        {
            SetProperty(DestinationProperty.DetectedRepositoryInfo, ((IBindablePropertyProvider<DestinationProperty>)source).GetProperty(DestinationProperty.DetectedRepositoryInfo));
            SetProperty(DestinationProperty.RevisionId, ((IBindablePropertyProvider<DestinationProperty>)source).GetProperty(DestinationProperty.RevisionId));
            SetProperty(DestinationProperty.Collation, ((IBindablePropertyProvider<DestinationProperty>)source).GetProperty(DestinationProperty.Collation));
            SetProperty(DestinationProperty.ServerVersion, ((IBindablePropertyProvider<DestinationProperty>)source).GetProperty(DestinationProperty.ServerVersion));
        }

        /// <summary>
        /// Resolves the selection the same way as CurrentRevisionId; when it differs from the
        /// provider's revision, ignoring case, it stores the new id, reloads metadata and notifies
        /// listeners.
        /// </summary>
        private void revisionComboEdit_Validated(object sender, EventArgs e)
        {
            string revisionId = Convert.ToString(cbRevision.SelectedItem);
            var currentRevisionId = string.Equals(revisionId,  VersionControlSR.HeadRevisionComboboxItem, StringComparison.OrdinalIgnoreCase) ? null : revisionId;

            if (string.Equals(MetadataProvider.RevisionId, currentRevisionId, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            MetadataProvider.RevisionId = currentRevisionId;
            MetadataProvider.Load();

            OnBindablePropertyChanged();
        }

        /// <summary>
        /// Pushes the collation straight into the provider without reloading or raising
        /// BindablePropertyChanged.
        /// </summary>
        private void defaultCollationComboEdit_EditValueChanged(object sender, EventArgs e)
        {
            MetadataProvider.Collation = (string) cbDefaultCollation.EditValue;
        }

        /// <summary>
        /// Uses the same text-to-value mapping as GetProperty, so the provider and callers receive
        /// the same server version.
        /// </summary>
        private void serverVersionComboEdit_EditValueChanged(object sender, EventArgs e)
        {
            MetadataProvider.ServerVersion = serverVersions[cbServerVersion.Text];
        }

        /// <summary>
        /// Stores a changed revision in the provider without loading metadata or notifying
        /// listeners; only the Validated handler reloads.
        /// </summary>
        private void revisionComboEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            string revisionId = Convert.ToString(cbRevision.SelectedItem);
            var currentRevisionId = string.Equals(revisionId, VersionControlSR.HeadRevisionComboboxItem, StringComparison.OrdinalIgnoreCase) ? null : revisionId;

            if (string.Equals(MetadataProvider.RevisionId, currentRevisionId, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            MetadataProvider.RevisionId = currentRevisionId;
        }

        /// <summary>
        /// Checking or unchecking the virtual-database box re-evaluates which combos are enabled.
        /// </summary>
        private void HandleUseVirtualDatabasePropertyChanged(object sender, EventArgs e)
        {
            SupportsVirtualDatabaseChanged();
        }

        /// <summary>
        /// Disposes designer components when called from Dispose(); the container and provider are
        /// not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

/*
 * Builds a WinForms editor that chooses a snapshot file stored in version control as a compare
 * destination. It takes three selector controls from the IoC container (repository, snapshot file,
 * revision) and places each in the row below its label in a one-column table. It listens to their
 * property-change events and relays them. A repository change is pushed into the snapshot and
 * revision selectors, and a revision change into the snapshot selector. Each relayed change is
 * copied into a lazily resolved VersionedSnapshotMetadataProvider before BindablePropertyChanged
 * is raised. Property reads go to the child selectors each time, except the local folder, which
 * lives on the metadata provider.
 */
namespace Devart.SytaTor.Controls
{
    using Devart.SytaTor;
    using Devart.SytaTor.Compare;
    using Devart.SytaTor.VersionControl;
    using Devart.Shell;
    using Devart.Shell.Common.Utils;
    using Devart.Shell.Controls;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class VersionedSnapshotDestinationControl : ScalableControl, IDestination, IBindablePropertyProvider<DestinationProperty>
    {
        #region Fields

        private readonly IIocContainer container;
        /// <summary>
        /// CopyFrom walks this array in order, so the repository is set before the revision and the
        /// file. FilePath is listed so that it counts as supported and is copied, but SetProperty
        /// ignores it.
        /// </summary>
        private DestinationProperty[] supportedPropeties = new[]
        {
            DestinationProperty.RepositoryInfo,
            DestinationProperty.RevisionId,
            DestinationProperty.FileInVersionControlPath,
            DestinationProperty.FilePath
        };
        private VersionedSnapshotMetadataProvider metaProvider;
        private IVersionControlSelector cbRepository;
        private IVersionControlFileSelector cbSnapshot;
        private IRevisionSelector cbRevision;

        #endregion Fields

        public VersionedSnapshotDestinationControl(IIocContainer container)
        {
            // The designer layout must exist first, because InitializeLanguage writes label texts
            // and InitializeControls uses tlpMain and the labels' rows and tab indexes. The
            // container is stored before InitializeControls because that method resolves the
            // selectors from it.
            InitializeComponent();
            InitializeLanguage();
            this.container = container;
            InitializeControls();
        }

        #region Protected properties

        protected VersionedSnapshotMetadataProvider MetadataProvider
        {
            get
            {
                // Resolved on first access and cached afterwards. The cast to the concrete type
                // throws InvalidCastException if the container returns another implementation.
                if (metaProvider == null)
                    metaProvider = (VersionedSnapshotMetadataProvider)container.Resolve<IVersionedSnapshotMetadataProvider>();
                return metaProvider;
            }
        }

        #endregion Protected properties

        #region Private properties

        private IRepositoryInfo Repository => (IRepositoryInfo)((IBindablePropertyProvider<DestinationProperty>)cbRepository).GetProperty(DestinationProperty.RepositoryInfo);
        /// <summary>
        /// Convert.ToString turns a null revision into an empty string, so this never returns null.
        /// </summary>
        private string Revision => Convert.ToString(((IBindablePropertyProvider<DestinationProperty>)cbRevision).GetProperty(DestinationProperty.RevisionId));
        private string SnapshotFileNameInVesionControl => Convert.ToString(((IBindablePropertyProvider<DestinationProperty>)cbSnapshot).GetProperty(DestinationProperty.FileInVersionControlPath));
        /// <summary>
        /// Reading or writing the folder forces the metadata provider to be resolved.
        /// </summary>
        private string SnapshotFolderPath { get => MetadataProvider.LocalFolderPath; set => MetadataProvider.LocalFolderPath = value; }
        /// <summary>
        /// Derived each time from the provider's folder and the selected file name; nothing stores
        /// it.
        /// </summary>
        private string ExecutablePath => VersionedSnapshotMetadataProvider.GetPathToLocalSnapshot(SnapshotFolderPath, SnapshotFileNameInVesionControl);

        #endregion Private properties

        #region Private methods

        private void RaisePropertyChanged(DestinationProperty type)
        {
            // The metadata provider is updated before listeners are notified, so handlers that
            // read the provider already see the new value.
            UpdateProperty(type);
            BindablePropertyChanged?.Invoke(this, new PropertyChangedEventArgs<DestinationProperty>(type));
        }

        private void InitializeControls()
        {
            cbRepository = container.Resolve<IVersionControlSelector>();
            // The container must return this concrete combo type, or the cast throws.
            ImageComboBoxWithActiveItem repository = (ImageComboBoxWithActiveItem)cbRepository;
            if (MiscUtils.AccessibilityCustomizationAllowed)
                repository.AccessibilityObject.Name = "cbRepository";
            repository.Name = "cbRepository";
            repository.Dock = DockStyle.Fill;
            repository.Margin = new Padding(0, 4, 0, 0);
            // Label plus one keeps the tab order as label then editor: 0/1, 2/3, 4/5.
            repository.TabIndex = lbRepository.TabIndex + 1;
            // Two editor buttons are added, Plus first and then the drop-down Combo button.
            repository.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Plus));
            repository.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            ((IBindablePropertyProvider<DestinationProperty>)cbRepository).BindablePropertyChanged += OnRepository_PropertyChanged;
            // Labels sit in rows 0, 2 and 4, so the editors go into rows 1, 3 and 5 of the six
            // rows.
            tlpMain.Controls.Add(repository, tlpMain.GetColumn(lbRepository), tlpMain.GetRow(lbRepository) + 1);

            cbSnapshot = container.Resolve<IVersionControlFileSelector>();
            // Limits the files the selector lists to the *.snap pattern.
            cbSnapshot.Filter = new[] { "*.snap" };
            ComboBoxWithActiveItem snapshot = (ComboBoxWithActiveItem)cbSnapshot;
            if (MiscUtils.AccessibilityCustomizationAllowed)
                snapshot.AccessibilityObject.Name = "cbSnapshot";
            snapshot.Name = "cbSnapshot";
            snapshot.Dock = DockStyle.Fill;
            snapshot.Margin = new Padding(0, 4, 0, 0);
            snapshot.TabIndex = lbSnapshot.TabIndex + 1;
            ((IBindablePropertyProvider<DestinationProperty>)cbSnapshot).BindablePropertyChanged += OnSnapshot_PropertyChanged;
            tlpMain.Controls.Add(snapshot, tlpMain.GetColumn(lbSnapshot), tlpMain.GetRow(lbSnapshot) + 1);

            cbRevision = container.Resolve<IRevisionSelector>();
            // Only Control members are used here, so any control type that implements
            // IRevisionSelector works.
            Control revision = (Control)cbRevision;
            if (MiscUtils.AccessibilityCustomizationAllowed)
                revision.AccessibilityObject.Name = "cbRevision";
            revision.Name = "cbRevision";
            revision.Dock = DockStyle.Fill;
            revision.Margin = new Padding(0, 4, 0, 0);
            revision.TabIndex = lbRevision.TabIndex + 1;
            ((IBindablePropertyProvider<DestinationProperty>)cbRevision).BindablePropertyChanged += OnRevision_PropertyChanged;
            tlpMain.Controls.Add(revision, tlpMain.GetColumn(lbRevision), tlpMain.GetRow(lbRevision) + 1);

        }

        #endregion Private methods

        #region Event handlers

        private void OnRepository_PropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
        {
            // Other property ids raised by the repository selector are ignored. The repository is
            // read back from the selector, not from the event arguments, before it is handed to
            // the snapshot and revision selectors.
            if (e.PropertyId == DestinationProperty.RepositoryInfo)
            {
                ((IBindablePropertyProvider<DestinationProperty>)cbSnapshot).SetProperty(DestinationProperty.RepositoryInfo, ((IBindablePropertyProvider<DestinationProperty>)cbRepository).GetProperty(DestinationProperty.RepositoryInfo));
                ((IBindablePropertyProvider<DestinationProperty>)cbRevision).SetProperty(DestinationProperty.RepositoryInfo, ((IBindablePropertyProvider<DestinationProperty>)cbRepository).GetProperty(DestinationProperty.RepositoryInfo));
                RaisePropertyChanged(e.PropertyId);
            }
        }

        private void OnSnapshot_PropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
        {
            // Only the file path is relayed; the snapshot selector's other events are ignored.
            if (e.PropertyId == DestinationProperty.FileInVersionControlPath)
                RaisePropertyChanged(e.PropertyId);
        }

        private void OnRevision_PropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
        {
            // The snapshot selector receives the same revision id as the revision selector before
            // the change is raised.
            if (e.PropertyId == DestinationProperty.RevisionId)
            {
                ((IBindablePropertyProvider<DestinationProperty>)cbSnapshot).SetProperty(DestinationProperty.RevisionId, ((IBindablePropertyProvider<DestinationProperty>)cbRevision).GetProperty(DestinationProperty.RevisionId));
                RaisePropertyChanged(e.PropertyId);
            }
        }

        #endregion Event handlers

        #region IDestination Members

        /// <summary>
        /// Only the repository and the file name are checked; an empty revision does not make the
        /// destination invalid.
        /// </summary>
        public bool IsValid => VersionedSnapshotMetadataProvider.CheckValid(Repository, SnapshotFileNameInVesionControl);
        public bool CanCopy => true;
        public bool IsBusy => false;
        public StorageTypes Type => StorageTypes.VersionedSnapshot;

        #endregion IDestination Members

        #region IBindablePropertyProvider Members

        public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> BindablePropertyChanged;

        public bool IsPropertySupported(DestinationProperty destinationProperty)
        {
            // A linear search over the four supported ids.
            return supportedPropeties.Contains(destinationProperty);
        }

        public object GetProperty(DestinationProperty destinationProperty)
        {
            switch (destinationProperty)
            {
                case DestinationProperty.RepositoryInfo:
                    return Repository;
                case DestinationProperty.RevisionId:
                    return Revision;
                case DestinationProperty.FileInVersionControlPath:
                    return SnapshotFileNameInVesionControl;
                case DestinationProperty.FilePath:
                    return ExecutablePath;
                default:
                    // Any id outside the supported set throws, with the enum name as the message.
                    throw new NotImplementedException(destinationProperty.ToString());
            }
        }

        /// <summary>
        /// Each value is written to the child selector that owns it. This control keeps no copy of
        /// its own.
        /// </summary>
        public virtual void SetProperty(DestinationProperty destinationProperty, object value)
        {
            switch (destinationProperty)
            {
                case DestinationProperty.RepositoryInfo:
                    ((IBindablePropertyProvider<DestinationProperty>)cbRepository).SetProperty(DestinationProperty.RepositoryInfo, value);
                    break;
                case DestinationProperty.RevisionId:
                    ((IBindablePropertyProvider<DestinationProperty>)cbRevision).SetProperty(DestinationProperty.RevisionId, value);
                    break;
                case DestinationProperty.FileInVersionControlPath:
                    ((IBindablePropertyProvider<DestinationProperty>)cbSnapshot).SetProperty(DestinationProperty.FileInVersionControlPath, value);
                    break;
                // Ignored, because the file path is derived from the local folder and the selected
                // file name.
                case DestinationProperty.FilePath:
                    break;
                default:
                    throw new NotImplementedException(destinationProperty.ToString());
            }
        }
        public void UpdateProperty(DestinationProperty destinationProperty)
        {
            // FilePath and unknown ids have no case and are silently skipped here, unlike
            // GetProperty and SetProperty, which throw for unknown ids.
            switch (destinationProperty)
            {
                case DestinationProperty.RepositoryInfo:
                    MetadataProvider.RepositoryInfo = (IRepositoryInfo)GetProperty(destinationProperty);
                    break;
                case DestinationProperty.RevisionId:
                    MetadataProvider.RevisionId = (string)GetProperty(destinationProperty);
                    break;
                case DestinationProperty.FileInVersionControlPath:
                    MetadataProvider.FileInVersionControlPath = (string)GetProperty(destinationProperty);
                    break;
            }
        }
        #endregion IBindablePropertyProvider Members

        #region IDestination Members

        public bool NeedChangeProvider(IMetadataProvider provider)
        {
            // A missing provider or one of another storage type always needs replacing.
            if (provider == null || provider.Type != StorageTypes.VersionedSnapshot)
                return true;
            VersionedSnapshotMetadataProvider metaProvider = (VersionedSnapshotMetadataProvider)provider;
            // The repository is compared by reference, and the revision and file path ordinally
            // with case. For example, revision "abc" against "ABC" asks for a new provider even
            // though Equals treats the two as equal.
            return !ReferenceEquals(metaProvider.RepositoryInfo, Repository) || !string.Equals(metaProvider.RevisionId, Revision, StringComparison.Ordinal) || !string.Equals(metaProvider.FileInVersionControlPath, SnapshotFileNameInVesionControl, StringComparison.Ordinal);
        }

        public bool Equals(IDestination target)
        {
            VersionedSnapshotDestinationControl snapshot = target as VersionedSnapshotDestinationControl;
            // Only another control of this exact type can be equal. The revision and file name are
            // compared ignoring case.
            if (snapshot == null || !string.Equals(Revision, snapshot.Revision, StringComparison.OrdinalIgnoreCase) || !string.Equals(SnapshotFileNameInVesionControl, snapshot.SnapshotFileNameInVesionControl, StringComparison.OrdinalIgnoreCase))
                return false;
            IRepositoryInfo repo = Repository;
            IRepositoryInfo repo2 = snapshot.Repository;
            // Two null repositories count as equal by reference. One null and one set repository
            // are unequal. Otherwise the ToString texts are compared ignoring case.
            return ReferenceEquals(repo, repo2) || (repo != null && repo2 != null &&
                string.Equals(repo.ToString(), repo2.ToString(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The source must also implement IBindablePropertyProvider&lt;DestinationProperty&gt;, or
        /// the cast throws. Values are copied in the array's order.
        /// </summary>
        public void CopyFrom(IDestination source)
        {
            foreach (DestinationProperty property in supportedPropeties)
                SetProperty(property, ((IBindablePropertyProvider<DestinationProperty>)source).GetProperty(property));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            // Base disposal also disposes the child controls added to Controls, including the
            // three resolved selectors.
            base.Dispose(disposing);
        }

        #endregion IDestination Members

        #region Windows Form Designer generated code
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private LabelControl lbRepository;
        private LabelControl lbSnapshot;
        private LabelControl lbRevision;

        /// <summary>
        /// Sets up the one-column table with six auto-sized rows. Labels go in rows 0, 2 and 4,
        /// leaving the odd rows for the selectors added later.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            lbRepository = new LabelControl();
            lbSnapshot = new LabelControl();
            lbRevision = new LabelControl();
            tlpMain.SuspendLayout();
            SuspendLayout();
            tlpMain.AutoSize = true;
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(lbRepository, 0, 0);
            tlpMain.Controls.Add(lbSnapshot, 0, 2);
            tlpMain.Controls.Add(lbRevision, 0, 4);
            tlpMain.Dock = DockStyle.Top;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 6;
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.Size = new Size(258, 63);
            tlpMain.TabIndex = 0;
            lbRepository.Location = new Point(0, 0);
            lbRepository.Margin = new Padding(0, 0, 0, 8);
            lbRepository.Name = "lbRepository";
            lbRepository.Size = new Size(56, 13);
            lbRepository.TabIndex = 0;
            lbRepository.Text = "&Repository:";
            lbSnapshot.Location = new Point(0, 21);
            lbSnapshot.Margin = new Padding(0, 0, 0, 8);
            lbSnapshot.Name = "lbSnapshot";
            lbSnapshot.Size = new Size(49, 13);
            lbSnapshot.TabIndex = 2;
            lbSnapshot.Text = "&Snapshot:";
            lbRevision.Location = new Point(0, 42);
            lbRevision.Margin = new Padding(0, 0, 0, 8);
            lbRevision.Name = "lbRevision";
            lbRevision.Size = new Size(44, 13);
            lbRevision.TabIndex = 4;
            lbRevision.Text = "Revisio&n:";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(tlpMain);
            Margin = new Padding(0);
            Name = "VersionedSnapshotDestinationControl";
            Size = new Size(258, 107);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Replaces the designer's literal label texts with resource strings, so it must run after
        /// InitializeComponent.
        /// </summary>
        private void InitializeLanguage()
        {
            lbRepository.Text = CompareRes.VersionedSnapshotDestinationControl_lbRepository_Text;
            lbSnapshot.Text = CompareRes.VersionedSnapshotDestinationControl_lbSnapshot_Text;
            lbRevision.Text = CompareRes.VersionedSnapshotDestinationControl_lbRevision_Text;
        }

        #endregion Windows Form Designer generated code
    }
}

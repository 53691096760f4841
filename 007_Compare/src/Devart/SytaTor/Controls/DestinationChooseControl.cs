/*
 * Provides a group box where the user picks a storage type from an image combo box and edits that
 * destination in a host panel below it. Selecting a type builds that type's editor on first use
 * with CreateDestinationControl and caches it in a dictionary keyed by type, so switching back
 * reuses the earlier editor with its state. Disposal unsubscribes and disposes every cached
 * editor. This control re-raises changes from the hosted editors: bindable property changes as
 * PropertyChanged, and connection changes from a database editor as ConnectionPropertyChanged. A
 * combo selection sets StorageType, which swaps the hosted editor and reselects the combo item;
 * the fSuspendUpdate flag stops the loop this would cause. Exchange and CopyTo let two of these
 * controls swap or copy their destinations, and Exchange moves each editor's event subscriptions
 * to its new owner.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Devart.SytaTor.Compare;
using Devart.SytaTor.UI;
using Devart.SytaTor.UI.Interfaces;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Common.Utils;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;

namespace Devart.SytaTor.Controls
{
    public class DestinationChooseControl : ScalableControl
    {
        /// <summary>
        /// Raised with this control as sender in three cases: Connection after a type switch,
        /// Destination after an exchange, and any bindable change forwarded from the hosted editor
        /// with that editor's own event args.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> PropertyChanged;
        /// <summary>
        /// Only database editors feed this event, and this control replaces the original sender.
        /// </summary>
        public event EventHandler<NodeEventArgs>                                ConnectionPropertyChanged;

        public DestinationChooseControl(IIocContainer container)
        {
            Container = container;
            // InitComponent must run first because the lines below and InitResources use the child
            // controls it creates.
            InitComponent();
            InitResources();

            // This collection becomes the combo's SmallImages. Images are added to it under each
            // storage type's name, so AddStorageType can later find an item's image by that name.
            fImageCollection                  = new ImageCollection();
            fImageCollection.ImageSize        = ServiceManager.Images.ImageSize;
            cbType.Properties.SmallImages     = fImageCollection;
            lbWarning.Appearance.Image        = ServiceManager.Images.GetImage(0x15);

            fStorageTypes    = new Dictionary<StorageTypes, Control>();
            // These flags are copied into a database editor only when it is created, so setting
            // them afterwards does not reach an editor that already exists.
            AllowChangeDatabase = true;
            AllowEditConnections = true;
            DestinationType  = DestinationType.None;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cached editors that are not in the panel are not child controls, so base.Dispose
                // would never reach them; they have to be released here.
                fDisposeStorageTypes();

                if (components != null)
                    components.Dispose();

                fImageCollection.TryDispose();
                fImageCollection = null;
            }
            base.Dispose(disposing);
        }

        #region Properties

        public DestinationType DestinationType { get; set; }

        protected IIocContainer Container { get; }

        public String Caption
        {
            get { return gbGroupBox.Text; }
            set { gbGroupBox.Text = value; }
        }

        public bool AllowEditConnections { protected get; set; }

        public bool AllowChangeDatabase { get; set; }

        public bool AllowCreateDatabase { get; set; }

        /// <summary>
        /// Setting the same value again does nothing. The label and combo are shown only when the
        /// set holds more than one type. With a single type the combo stays empty until
        /// fSelectComboItem adds the selected type.
        /// </summary>
        [DefaultValue(StorageTypes.None)]
        public StorageTypes SupportedTypes
        {
            get { return fSupportedTypes; }
            set
            {
                if (fSupportedTypes == value)
                    return;

                fSupportedTypes        = value;
                lbType.Visible = cbType.Visible = StorageTypeItem.Count(fSupportedTypes) > 1;
                if (lbType.Visible)
                    fInitStorageCombo(fSupportedTypes);
            }
        }

        /// <summary>
        /// Switching types detaches the old editor from the panel but keeps it cached, then hosts
        /// the cached or newly created editor for the new type, then syncs the combo.
        /// </summary>
        [DefaultValue(StorageTypes.None)]
        public StorageTypes StorageType
        {
            get { return fStorageType; }
            set
            {
                // fSelectComboItem sets cbType.SelectedIndex, which fires SelectedIndexChanged and
                // calls this setter again. The flag makes that nested call return at once.
                // ExchangeDestinations sets the same flag for the same reason.
                if (fSuspendUpdate)
                    return;

                // The outgoing editor is asked to update its Connection property before it is
                // taken out of the panel.
                var currentDestination = CurrentDestination;
                if (currentDestination != null)
                    currentDestination.UpdateProperty(DestinationProperty.Connection);

                fSuspendUpdate = true;
                // The old type locates the editor to remove from the panel. None means nothing has
                // been hosted yet.
                var oldStorageType     = fStorageType;
                fStorageType           = value;
                Control destinationControl;

                // An editor is built once for each type and then reused. A type that
                // CreateDestinationControl does not handle, including None, makes it throw
                // NotImplementedException.
                if (!fStorageTypes.TryGetValue(fStorageType, out destinationControl))
                {
                    destinationControl         = CreateDestinationControl(fStorageType);
                    destinationControl.Dock    = DockStyle.Fill;
                    destinationControl.Padding = new Padding(0);
                    fStorageTypes.Add(fStorageType, destinationControl);
                }

                // Layout is suspended on both controls so the panel lays out once, after the
                // remove and the add.
                destinationControl.SuspendLayout();
                pnDestinationHost.SuspendLayout();
                try
                {
                    // If the new type equals the old one, the same editor is removed and added
                    // back.
                    if (oldStorageType != StorageTypes.None)
                        pnDestinationHost.Controls.Remove(fStorageTypes[oldStorageType]);

                    pnDestinationHost.Controls.Add(destinationControl);
                }
                finally
                {
                    destinationControl.ResumeLayout();
                    pnDestinationHost.ResumeLayout();
                }

                // Raises PropertyChanged with Connection, so listeners are told only after the new
                // editor is in the panel.
                fSelectComboItem();

                fSuspendUpdate = false;
            }
        }

        /// <summary>
        /// Finds the combo item for fStorageType by a linear search and selects it. If the type is
        /// not listed, for example because a single supported type left the combo empty, it appends
        /// the type first. The selection fires SelectedIndexChanged back into StorageType, which
        /// both callers stop with fSuspendUpdate.
        /// </summary>
        private void fSelectComboItem()
        {
            if (cbType == null)
                return;

            var found = false;
            for (int i = 0; i < cbType.Properties.Items.Count; i++)
            {
                if (((StorageTypeItem)cbType.Properties.Items[i].Value).StorageType == fStorageType)
                {
                    cbType.SelectedIndex = i;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                cbType.SelectedIndex = AddStorageType(fStorageType);
            }

            OnPropertyChanged(DestinationProperty.Connection);
        }

        /// <summary>
        /// The label is shown only for non-empty text, so assigning an empty string hides it.
        /// </summary>
        public string WarningText
        {
            get { return lbWarning.Text; }
            set
            {
                lbWarning.Visible = !value.IsNullOrEmpty();
                lbWarning.Text = value;
            }
        }

        protected void OnConnectionPropertyChanged(object sender, NodeEventArgs e)
        {
            ConnectionPropertyChanged?.Invoke(this, e);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns null until an editor exists for the current type, because TryGetValue leaves the
        /// out variable null when the key is missing.
        /// </summary>
        public IDestination CurrentDestination
        {
            get
            {
                Control destinationControl;
                fStorageTypes.TryGetValue(StorageType, out destinationControl);
                return (IDestination)destinationControl;
            }
        }

        /// <summary>
        /// Swaps the hosted editors of two controls, each with its storage type. For example, if a
        /// hosts database editor D and b hosts scripts editor S, afterwards a hosts S under Scripts
        /// and b hosts D under Database, and D's connection events now reach b. Both types and both
        /// editors are read before either control changes, because ExchangeDestinations rewrites
        /// StorageType. Cached editors for other types stay with their owners.
        /// </summary>
        internal static void Exchange(DestinationChooseControl a, DestinationChooseControl b)
        {
            if (a.EqualTo(b))
                return;

            StorageTypes oldTypeB = b.StorageType;
            StorageTypes oldTypeA = a.StorageType;
            Control controlA      = a.CurrentDestination as Control;
            Control controlB      = b.CurrentDestination as Control;

            // Each editor's handlers are moved to its new owner before the swap, so the events
            // keep flowing to whichever control hosts the editor.
            DisconnectEvents(controlA, a, b);
            DisconnectEvents(controlB, b, a);

            b.ExchangeDestinations(oldTypeA, controlA);
            a.ExchangeDestinations(oldTypeB, controlB);
        }

        /// <summary>
        /// Switches target to this control's type, creating target's editor if needed, then copies
        /// state into that editor. Target keeps its own editor instance.
        /// </summary>
        internal void CopyTo(DestinationChooseControl target)
        {
            if (EqualTo(target))
                return;

            target.StorageType = StorageType;
            target.CurrentDestination.CopyFrom(CurrentDestination);
        }

        /// <summary>
        /// Needs a current editor on this control, because equality is passed on to its Equals.
        /// </summary>
        internal bool EqualTo(DestinationChooseControl b)
        {
            return StorageType == b.StorageType && CurrentDestination.Equals(b.CurrentDestination);
        }

        /// <summary>
        /// Returns the index of an existing item, otherwise appends one whose image is found by the
        /// type's name in the shared image collection. Returns -1 only when the combo has not been
        /// created.
        /// </summary>
        public int AddStorageType(StorageTypes type)
        {
            if (cbType == null)
                return -1;

            StorageTypeItem item;

            for (int i = 0; i < cbType.Properties.Items.Count; i++)
            {
                if (((StorageTypeItem)cbType.Properties.Items[i].Value).StorageType == type)
                    return i;
            }

            item = new StorageTypeItem(type);
            var imageCollection = (ImageCollection)cbType.Properties.SmallImages;
            return cbType.Properties.Items.Add(new ImageComboBoxItem(item, imageCollection.Images.Keys.IndexOf(item.StorageType.ToString())));
        }

        /// <summary>
        /// Removes only the combo item. Any cached or hosted editor for that type stays as it is.
        /// </summary>
        public void RemoveStorageType(StorageTypes type)
        {
            if (cbType == null)
                return;

            for (int i = 0; i < cbType.Properties.Items.Count; i++)
            {
                if (((StorageTypeItem)cbType.Properties.Items[i].Value).StorageType == type)
                {
                    cbType.Properties.Items.RemoveAt(i);
                    return;
                }
            }
        }

        #endregion

        /// <summary>
        /// Adopts an editor from another control. The current type must have a cached editor, or
        /// the dictionary indexer throws. The outgoing editor is removed from the panel and the
        /// cache without being disposed, since the other control takes it over. Indexer assignment
        /// replaces any editor already cached under the incoming type. Listeners get Connection
        /// from fSelectComboItem and then Destination.
        /// </summary>
        private Control ExchangeDestinations(StorageTypes storageType, Control destinationControl)
        {
            pnDestinationHost.SuspendLayout();
            fSuspendUpdate = true;
            var oldControl = fStorageTypes[fStorageType];
            try
            {
                pnDestinationHost.Controls.Remove(oldControl);
                fStorageTypes.Remove(fStorageType);
                fStorageTypes[storageType] = destinationControl;
                pnDestinationHost.Controls.Add(destinationControl);
                fStorageType = storageType;
                fSelectComboItem();
                OnPropertyChanged(DestinationProperty.Destination);
            }
            finally
            {
                fSuspendUpdate = false;
                pnDestinationHost.ResumeLayout();
            }
            return oldControl;
        }

        /// <summary>
        /// Handlers are removed before each editor is disposed. Only database editors have the
        /// extra connection subscription, and they are found by their key.
        /// </summary>
        private void fDisposeStorageTypes()
        {
            if (fStorageTypes == null)
                return;

            foreach (var keyValue in fStorageTypes)
            {
                IDestination storage = (IDestination)keyValue.Value;
                storage.BindablePropertyChanged -= fDestination_BindablePropertyChanged;

                if (keyValue.Key == StorageTypes.Database)
                    ((DestinationDatabaseControl)storage).ConnectionPropertyChanged -= OnConnectionPropertyChanged;

                keyValue.Value.Dispose();
            }
            fStorageTypes.Clear();
        }

        protected void OnPropertyChanged(DestinationProperty e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs<DestinationProperty>(e));
        }

        /// <summary>
        /// Factory for the editors, and subclasses can override it. Each new editor's
        /// BindablePropertyChanged is forwarded through this control. The database editor also gets
        /// the Allow flags and a connection-change subscription. Some editors are built directly
        /// and others are resolved from the container.
        /// </summary>
        protected virtual Control CreateDestinationControl(StorageTypes type)
        {
            Control result = null;
            switch (type)
            {
                case StorageTypes.Database:
                    var dbControl = new DestinationDatabaseControl
                    {
                        DestinationPresenter = Container.Resolve<IDatabaseDestinationPresenter>(),
                        AllowChangeDatabase = AllowChangeDatabase,
                        AllowEditConnections = AllowEditConnections,
                        AllowCreateDatabase = AllowCreateDatabase
                    };
                    dbControl.BindablePropertyChanged += fDestination_BindablePropertyChanged;
                    dbControl.ConnectionPropertyChanged += OnConnectionPropertyChanged;
                    result = dbControl;
                    break;
                case StorageTypes.SdkProject:
                    var projectDestinationControl = new ProjectDestinationControl();
                    projectDestinationControl.BindablePropertyChanged += fDestination_BindablePropertyChanged;
                    result = projectDestinationControl;
                    break;
                case StorageTypes.Snapshot:
                    var snapshotDestinationControl = CreateSnapshotDestinationControl();
                    snapshotDestinationControl.BindablePropertyChanged += fDestination_BindablePropertyChanged;
                    result = snapshotDestinationControl;
                    break;
                case StorageTypes.Bak:
                    var backupDestinationControl = Container.Resolve<IBackupDestinationControl>();
                    backupDestinationControl.BindablePropertyChanged += fDestination_BindablePropertyChanged;
                    result = (Control)backupDestinationControl;
                    break;
                case StorageTypes.Scripts:
                    var scriptsFolderDestinationControl = Container.Resolve<ScriptsFolderDestinationControl>();
                    scriptsFolderDestinationControl.BindablePropertyChanged += fDestination_BindablePropertyChanged;
                    result = scriptsFolderDestinationControl;
                    break;
                case StorageTypes.SourceControl:
                    var sourceControlDestinationControl = Container.Resolve<SourceControlDestinationControl>();
                    sourceControlDestinationControl.BindablePropertyChanged += fDestination_BindablePropertyChanged;
                    result = sourceControlDestinationControl;
                    break;
                case StorageTypes.VersionedSnapshot:
                    var versionedSnapshotDestinationControl = Container.Resolve<VersionedSnapshotDestinationControl>(Container);
                    versionedSnapshotDestinationControl.BindablePropertyChanged += fDestination_BindablePropertyChanged;
                    result = versionedSnapshotDestinationControl;
                    break;
                default:
                    throw new NotImplementedException();
            }
            return result;
        }

        private void fDestination_BindablePropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// A subclass can override this to supply a different snapshot editor.
        /// </summary>
        protected virtual SnapshotDestinationControl CreateSnapshotDestinationControl()
        {
            return new SnapshotDestinationControl(Container);
        }

        /// <summary>
        /// Image index i matches item i only while the image collection held no images before this
        /// loop. Calling it again appends more items without clearing the old ones.
        /// </summary>
        private void fInitStorageCombo(StorageTypes types)
        {
            var items = StorageTypeItem.GetLocalizedItems(types);
            for (int i = 0; i < items.Length; i++)
            {
                var item = items[i];
                fImageCollection.AddImage(item.TypeImage, item.StorageType.ToString());
                cbType.Properties.Items.Add(new ImageComboBoxItem(item, i));
            }
        }

        #region Initialization

        /// <summary>
        /// Builds a four-row table inside the group box: type label, type combo, editor host panel
        /// and warning label. The host row takes the remaining height.
        /// </summary>
        private void InitComponent()
        {
            this.lbType = new LabelControl();
            this.cbType = new ImageComboBoxEdit();
            this.gbGroupBox = new GroupControl();
            this.tlpLayout = new TableLayoutPanel();
            this.pnDestinationHost = new PanelControl();
            this.lbWarning = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGroupBox)).BeginInit();
            this.tlpLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnDestinationHost)).BeginInit();
            this.SuspendLayout();
            this.lbType.Location = new System.Drawing.Point(11, 10);
            this.lbType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(33, 16);
            this.lbType.TabIndex = 1;
            this.lbType.Text = "&Type:";
            this.cbType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbType.Location = new System.Drawing.Point(11, 31);
            this.cbType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 21);
            this.cbType.Name = "cbType";
            this.cbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbType.Size = new System.Drawing.Size(174, 22);
            this.cbType.TabIndex = 2;
            // Every change of selection, by the user or by code, goes into the StorageType setter
            // through this handler.
            this.cbType.SelectedIndexChanged += this.cbType_SelectedIndexChanged;
            this.gbGroupBox.Controls.Add(this.tlpLayout);
            this.gbGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGroupBox.Location = new System.Drawing.Point(0, 0);
            this.gbGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.gbGroupBox.Name = "gbGroupBox";
            this.gbGroupBox.Size = new System.Drawing.Size(200, 197);
            this.gbGroupBox.TabIndex = 0;
            this.tlpLayout.AutoSize = true;
            this.tlpLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpLayout.ColumnCount = 1;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Controls.Add(this.lbType, 0, 0);
            this.tlpLayout.Controls.Add(this.cbType, 0, 1);
            this.tlpLayout.Controls.Add(this.pnDestinationHost, 0, 2);
            this.tlpLayout.Controls.Add(this.lbWarning, 0, 3);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(2, 25);
            this.tlpLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.Padding = new System.Windows.Forms.Padding(11, 10, 11, 10);
            this.tlpLayout.RowCount = 3;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // Percent sizing lets the host panel grow to fill the space the other rows leave.
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLayout.Size = new System.Drawing.Size(196, 84);
            this.tlpLayout.TabIndex = 0;
            this.pnDestinationHost.AutoSize = true;
            this.pnDestinationHost.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnDestinationHost.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnDestinationHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnDestinationHost.Location = new System.Drawing.Point(11, 74);
            this.pnDestinationHost.Margin = new System.Windows.Forms.Padding(0);
            this.pnDestinationHost.Name = "pnDestinationHost";
            this.pnDestinationHost.Size = new System.Drawing.Size(174, 1);
            this.pnDestinationHost.TabIndex = 3;
            this.lbWarning.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbWarning.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbWarning.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.lbWarning.Location = new System.Drawing.Point(0, 0);
            this.lbWarning.Name = "lbWarning";
            this.lbWarning.Padding = new System.Windows.Forms.Padding(8);
            this.lbWarning.Size = new System.Drawing.Size(125, 16);
            this.lbWarning.TabIndex = 0;
            this.lbWarning.Visible = false;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbGroupBox);
            this.Margin = new System.Windows.Forms.Padding(8);
            this.Name = "DestinationChooseControl";
            ((System.ComponentModel.ISupportInitialize)(this.cbType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGroupBox)).EndInit();
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnDestinationHost)).EndInit();
            this.ResumeLayout(false);
        }

        private void InitResources()
        {
            // The localized text replaces the caption set in InitComponent.
            this.lbType.Text = CompareRes.DestinationChooseControl_lbType_Text;
        }

        #endregion

        /// <summary>
        /// Maps the selected combo item back to its storage type and hands it to the StorageType
        /// setter, which swaps the hosted editor.
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = (ImageComboBoxItem)cbType.SelectedItem;
            StorageType = ((Devart.SytaTor.Compare.StorageTypeItem)selectedItem.Value).StorageType;
        }

        /// <summary>
        /// Moves an editor's bindable-property handler, and a database editor's connection handler,
        /// from one owner to the other. A null or non-matching control is skipped by the type
        /// tests.
        /// </summary>
        internal static void DisconnectEvents(Control control, DestinationChooseControl currentControl, DestinationChooseControl otherControl)
        {
            IBindablePropertyProvider<DestinationProperty> provider = control as IBindablePropertyProvider<DestinationProperty>;
            if (provider != null)
            {
                provider.BindablePropertyChanged -= currentControl.fDestination_BindablePropertyChanged;
                provider.BindablePropertyChanged += otherControl.fDestination_BindablePropertyChanged;
            }
            var databaseControl = control as DestinationDatabaseControl;
            if (databaseControl != null)
            {
                databaseControl.ConnectionPropertyChanged -= currentControl.OnConnectionPropertyChanged;
                databaseControl.ConnectionPropertyChanged += otherControl.OnConnectionPropertyChanged;
            }
        }

        #region private fields
        private TableLayoutPanel tlpLayout;
        private GroupControl gbGroupBox;
        private ImageComboBoxEdit cbType;
        private PanelControl pnDestinationHost;
        private LabelControl lbType;
        private LabelControl lbWarning;
        private StorageTypes fSupportedTypes;
        /// <summary>
        /// The currently selected type; None until the first selection.
        /// </summary>
        private StorageTypes fStorageType;
        /// <summary>
        /// Cache of editors by type. This control owns them until an exchange hands one to the
        /// other control.
        /// </summary>
        private readonly Dictionary<StorageTypes, Control> fStorageTypes;
        /// <summary>
        /// True while this control is changing its own selection, so the re-entrant StorageType set
        /// is ignored.
        /// </summary>
        private bool fSuspendUpdate;
        private ImageCollection fImageCollection;
        private readonly IContainer components;
        #endregion
    }
}

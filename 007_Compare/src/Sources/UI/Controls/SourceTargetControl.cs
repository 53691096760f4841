/*
 * A Windows Forms user control that places two destination choosers side by side, one for the
 * comparison source and one for the target, with a row of copy and swap buttons beneath them. The
 * constructor builds the layout, creates both choosers through an overridable factory, copies the
 * permission flags onto them, then wires their events and sets the initial button state. When
 * either chooser reports a property change, the handler pushes connection-dependent settings to
 * the other side: server version, collation, text data usage and Snapshot availability. It then
 * refreshes the buttons, marks the mapping as changed and re-raises the event, unless either side
 * has no storage type. The swap and copy buttons hand the work to the choosers' Exchange and
 * CopyTo.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.Shell;
using DevExpress.XtraEditors;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Controls
{
	public class SourceTargetControl : ScalableControl
	{
		#region Constructors And Disposing

		/// <summary>
		/// Does no initialization at all: the choosers, buttons and layout are only created by the
		/// constructor that takes storage types and a container.
		/// </summary>
		public SourceTargetControl()
		{
		}

		/// <summary>
		/// Defaults to allowing connection editing and database creation, but not changing the
		/// database.
		/// </summary>
		public SourceTargetControl(StorageTypes types, IIocContainer container)
			: this(types, container, true, true, false)
		{
		}

		/// <summary>
		/// The flags and supported types are stored first because InitializeControls copies them
		/// onto both choosers. InitializeComponent must run before InitializeStrings and
		/// InitializeControls, since both use the buttons and tlpLayout it creates.
		/// </summary>
		public SourceTargetControl(StorageTypes types, IIocContainer container, bool allowEditConnections, bool allowCreateDatabase, bool allowChangeDatabase = false)
		{
			this.container = container;
			this.allowEditConnections = allowEditConnections;
			this.allowChangeDatabase = allowChangeDatabase;
			this.allowCreateDatabase = allowCreateDatabase;
			this.supportedTypes = types;

			InitializeComponent();
			InitializeStrings();

			InitializeControls();
			// All three buttons share one image list, and each index is resolved through
			// GetImageIndex.
			this.btSwapDestinations.ImageList = this.btCopySourceToTarget.ImageList = this.btCopyTargetToSource.ImageList = ServiceManager.Images.ImageList;
			
			this.btSwapDestinations.ImageIndex = ServiceManager.Images.GetImageIndex(819);
			this.btCopySourceToTarget.ImageIndex = ServiceManager.Images.GetImageIndex(53);
			this.btCopyTargetToSource.ImageIndex = ServiceManager.Images.GetImageIndex(52);

			// One common width is taken from the best size of the source-to-target button,
			// measured after InitializeStrings has set its resource text.
			this.btSwapDestinations.Width = this.btCopyTargetToSource.Width = this.btCopySourceToTarget.Width =
				this.btCopySourceToTarget.CalcBestSize().Width;

			// Subscribing only after InitializeControls means its initial StorageType assignments
			// reach no handler. Because the swap button starts disabled, this call leaves both
			// copy buttons disabled until the first forwarded change.
			SubscribeEvents(true);
			UpdateCopyButtonsState();
		}

		#endregion

		#region Properties

		public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> PropertyChanged;
		public event EventHandler SwapClicked;

		public bool IsValid
		{
			get
			{
				// Valid only when both current destinations report valid.
				return this.sourceControl.CurrentDestination.IsValid && this.targetControl.CurrentDestination.IsValid;
			}
		}

		public StorageTypes SourceStorageType
		{
			get { return this.sourceControl.StorageType; }
			set { this.sourceControl.StorageType = value; }
		}

		public StorageTypes TargetStorageType
		{
			get { return this.targetControl.StorageType; }
			set { this.targetControl.StorageType = value; }
		}

		public string SourceStorageCaption
		{
			get { return this.sourceControl.Caption; }
			set { this.sourceControl.Caption = value; }
		}

		public string TargetStorageCaption
		{
			get { return this.targetControl.Caption; }
			set { this.targetControl.Caption = value; }
		}

		public IDestination SourceDestination
		{
			get { return this.sourceControl.CurrentDestination; }
		}

		public IDestination TargetDestination
		{
			get { return this.targetControl.CurrentDestination; }
		}

		/// <summary>
		/// The value is copied onto the choosers only in InitializeControls, so setting it after
		/// construction changes this field but not the existing choosers.
		/// </summary>
		protected bool allowEditConnections = true;
		public bool AllowEditConnections
		{
			protected get { return this.allowEditConnections; }
			set { this.allowEditConnections = value; }
		}

		/// <summary>
		/// Set to true by a swap and by every forwarded property change; nothing in this class sets
		/// it back to false.
		/// </summary>
		bool mappingChanged;
		public virtual bool MappingChanged
		{
			get { return this.mappingChanged; }
			set { this.mappingChanged = value; }
		}

		protected IIocContainer Container
		{
			get { return this.container; }
		}

		#endregion

		#region InitializeControls

		/// <summary>
		/// Called twice from the constructor, once per side. An override therefore runs before any
		/// derived constructor body and must not rely on fields that body sets.
		/// </summary>
		protected virtual DestinationChooseControl CreateDestinationControl()
		{
			return new DestinationChooseControl(Container);
		}

		#endregion

		#region Overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}

				// Detaches the handlers that the constructor attached to both choosers.
				SubscribeEvents(false);
			}

			base.Dispose(disposing);
		}

		protected virtual void OnDestinationControlPropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
		{
			var senderControl = (DestinationChooseControl)sender;
			var otherControl = senderControl == this.sourceControl ? this.targetControl : this.sourceControl;
			// While either side has no storage type, nothing is synchronized and the change is not
			// re-raised, so MappingChanged stays untouched.
			if (senderControl.StorageType == StorageTypes.None || otherControl.StorageType == StorageTypes.None)
				return;

			var to = senderControl.CurrentDestination;
			var otherTo = otherControl.CurrentDestination;
			
			IDataConnectionSupport sourceConnectionSupport = null;
			IDataConnectionSupport targetConnectionSupport = null;

			// Connections are fetched only for Database destinations, so any other storage type
			// leaves its connection null and skips the shared-connection step.
			if (this.sourceControl.CurrentDestination.Type == StorageTypes.Database)
				sourceConnectionSupport = (IDataConnectionSupport)this.sourceControl.CurrentDestination.GetProperty(DestinationProperty.Connection);
			if (this.targetControl.CurrentDestination.Type == StorageTypes.Database)
				targetConnectionSupport = (IDataConnectionSupport)this.targetControl.CurrentDestination.GetProperty(DestinationProperty.Connection);

			// When both sides share one connection, the opposite side refreshes the same property
			// so it follows the change.
			if (sourceConnectionSupport != null && targetConnectionSupport != null && sourceConnectionSupport.IsSameConnection(targetConnectionSupport))
			{
				if (sender == this.sourceControl)
					this.targetControl.CurrentDestination.UpdateProperty(e.PropertyId);
				else
					this.sourceControl.CurrentDestination.UpdateProperty(e.PropertyId);
			}

			// Any MySQL or MariaDB side refreshes its own collation or version whenever either of
			// these changes on either side.
			if (e.PropertyId == DestinationProperty.ServerCollation || e.PropertyId == DestinationProperty.ServerVersion)
			{
				if (SourceStorageType == StorageTypes.MySql || SourceStorageType == StorageTypes.MariaDB)
				{
					this.sourceControl.CurrentDestination.UpdateProperty(e.PropertyId);
				}
				if (TargetStorageType == StorageTypes.MySql || TargetStorageType == StorageTypes.MariaDB)
				{
					this.targetControl.CurrentDestination.UpdateProperty(e.PropertyId);
				}
			}

			if (e.PropertyId == DestinationProperty.Name)
			{
				SyncDataConnectionProperties(to, otherTo);

				// UseTableDataAsText is true only when this side is MySQL or MariaDB and the other
				// side is Database, Excel or Csv. For example, MySql against Csv gives true, and
				// MySql against MySql gives false.
				if (senderControl.DestinationType != DestinationType.None &&
					to.IsPropertySupported(DestinationProperty.TableDataUsage))
				{
					to.SetProperty(DestinationProperty.UseTableDataAsText,
						(to.Type == StorageTypes.MySql || to.Type == StorageTypes.MariaDB) &&
						(otherTo.Type == StorageTypes.Database || otherTo.Type == StorageTypes.Excel || otherTo.Type == StorageTypes.Csv));
					// The default usage text names the opposite side: the source gets the
					// target-properties text and the target gets the source-properties text.
					to.SetProperty(DestinationProperty.DefaultTableDataUsage,
						senderControl.DestinationType == DestinationType.Source
							? CompareSR.UseTargetDatabaseProperties
							: CompareSR.UseSourceDatabaseProperties);
				}
				// Mirror of the block above, with the roles of the two sides reversed.
				if (otherControl.DestinationType != DestinationType.None &&
					otherTo.IsPropertySupported(DestinationProperty.TableDataUsage))
				{
					otherTo.SetProperty(DestinationProperty.UseTableDataAsText,
						(otherTo.Type == StorageTypes.MySql || otherTo.Type == StorageTypes.MariaDB) &&
						(to.Type == StorageTypes.Database || to.Type == StorageTypes.Excel || to.Type == StorageTypes.Csv));
					otherTo.SetProperty(DestinationProperty.DefaultTableDataUsage,
						otherControl.DestinationType == DestinationType.Source
							? CompareSR.UseTargetDatabaseProperties
							: CompareSR.UseSourceDatabaseProperties);
				}
			}

			// Snapshot is offered on a side only while the other side is not a Snapshot, so both
			// sides can never be Snapshots at once. If the source switches to Snapshot, the target
			// loses that option, and it regains it when the source switches away.
			if (e.PropertyId == DestinationProperty.Name &&
			    (this.supportedTypes & StorageTypes.Snapshot) == StorageTypes.Snapshot)
			{
				if (this.SourceStorageType == StorageTypes.Snapshot)
					this.targetControl.RemoveStorageType(StorageTypes.Snapshot);
				else
					this.targetControl.AddStorageType(StorageTypes.Snapshot);

				if (this.TargetStorageType == StorageTypes.Snapshot)
					this.sourceControl.RemoveStorageType(StorageTypes.Snapshot);
				else
					this.sourceControl.AddStorageType(StorageTypes.Snapshot);
			}

			// Swap is enabled only while neither side is busy, and the copy buttons then follow
			// this state.
			this.btSwapDestinations.Enabled = !this.sourceControl.CurrentDestination.IsBusy && !this.targetControl.CurrentDestination.IsBusy;
			UpdateCopyButtonsState();
			// Re-raised last so that subscribers see the synchronized state and the updated
			// buttons.
			OnPropertyChanged(e);
		}

		/// <summary>
		/// If this side is MySQL or MariaDB and the other is a Database with a connection, it takes
		/// that connection, or just its server version when Connection is unsupported. It then
		/// takes the selected database's collation from the object cache. Otherwise it copies
		/// version and collation, but only when both sides support ServerVersion.
		/// </summary>
		static void SyncDataConnectionProperties(IDestination to, IDestination otherTo)
		{
			if ((to.Type == StorageTypes.MariaDB || to.Type == StorageTypes.MySql) && otherTo.Type == StorageTypes.Database)
			{
				var dataConnection = (IDataConnectionSupport)otherTo.GetProperty(DestinationProperty.Connection);
				if (dataConnection != null)
				{
					if (to.IsPropertySupported(DestinationProperty.Connection))
						to.SetProperty(DestinationProperty.Connection, dataConnection);
					else
						to.SetProperty(DestinationProperty.ServerVersion, dataConnection.ServerVersion);
					
					var databaseName = (string)otherTo.GetProperty(DestinationProperty.Database);

					if (!String.IsNullOrEmpty(databaseName))
					{
						// The cache is resolved from the connection provider's container.
						// Collation is set only when a database object is actually returned for
						// the name.
						var cache = dataConnection.Provider.GetContainer().Resolve<IDbObjectCache>();
						var manager = cache.GetManager(dataConnection);
						var database = (DbDatabase)manager.CreateObjectByType(databaseName, true, true, false, String.Empty, "Database");
						if (database != null)
						{
							to.SetProperty(DestinationProperty.ServerCollation, database.CollationName);
						}
					}
				}
			}
			else if (otherTo.IsPropertySupported(DestinationProperty.ServerVersion) &&
				to.IsPropertySupported(DestinationProperty.ServerVersion))
			{
				to.SetProperty(DestinationProperty.ServerVersion, otherTo.GetProperty(DestinationProperty.ServerVersion));
				to.SetProperty(DestinationProperty.ServerCollation, otherTo.GetProperty(DestinationProperty.ServerCollation));
			}
		}

		void UpdateCopyButtonsState()
		{
			// Each copy button needs its own side to be copyable and the swap button to be
			// enabled.
			this.btCopySourceToTarget.Enabled = this.sourceControl.CurrentDestination.CanCopy && this.btSwapDestinations.Enabled;
			this.btCopyTargetToSource.Enabled = this.targetControl.CurrentDestination.CanCopy && this.btSwapDestinations.Enabled;
		}

		/// <summary>
		/// Fires only when both sides are Database destinations and the reported node is the
		/// opposite side's data connection. If both sides name the same non-empty database, the
		/// opposite side's database is cleared: for example, "A" on both sides leaves the opposite
		/// side with null.
		/// </summary>
		protected virtual void OnConnectionPropertyChanged(object sender, NodeEventArgs e)
		{
			var to = sender == this.sourceControl ? this.targetControl.CurrentDestination : this.sourceControl.CurrentDestination;
			var changedTo = ((DestinationChooseControl)sender).CurrentDestination;
			if (to.Type != StorageTypes.Database || changedTo.Type != StorageTypes.Database)
				return;

			var conSupport = (IDataConnectionSupport)to.GetProperty(DestinationProperty.Connection);
			if (e.Node == (conSupport != null ? conSupport.DataConnection : null))
			{
				string firstSelectedName = null, lastSelectedName = null;
				if (to.IsPropertySupported(DestinationProperty.Database))
					firstSelectedName = (string)to.GetProperty(DestinationProperty.Database);

				if (changedTo.IsPropertySupported(DestinationProperty.Database))
					lastSelectedName = (string)changedTo.GetProperty(DestinationProperty.Database);

				if (!String.IsNullOrEmpty(firstSelectedName) && !String.IsNullOrEmpty(lastSelectedName)
				    && firstSelectedName == lastSelectedName)
				{
					to.SetProperty(DestinationProperty.Database, null);
				}
			}
		}

		/// <summary>
		/// Swaps the choosers' settings, marks the mapping changed, refreshes the copy buttons,
		/// then raises SwapClicked.
		/// </summary>
		protected virtual void OnSwapClick()
		{
			DestinationChooseControl.Exchange(this.sourceControl, this.targetControl);
			MappingChanged = true;
			UpdateCopyButtonsState();
			if (SwapClicked != null)
				SwapClicked(this, EventArgs.Empty);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Both choosers share the same two handlers, and the sender tells them apart; calls must
		/// be paired with the same argument to avoid duplicate or dangling subscriptions.
		/// </summary>
		protected void SubscribeEvents(bool subscribe)
		{
			if (subscribe)
			{
				this.sourceControl.ConnectionPropertyChanged += OnDestinationConnectionPropertyChanged;
				this.sourceControl.PropertyChanged += OnDestinationPropertyChanged;
				this.targetControl.PropertyChanged += OnDestinationPropertyChanged;
				this.targetControl.ConnectionPropertyChanged += OnDestinationConnectionPropertyChanged;
			}
			else
			{
				this.sourceControl.ConnectionPropertyChanged -= OnDestinationConnectionPropertyChanged;
				this.sourceControl.PropertyChanged -= OnDestinationPropertyChanged;
				this.targetControl.PropertyChanged -= OnDestinationPropertyChanged;
				this.targetControl.ConnectionPropertyChanged -= OnDestinationConnectionPropertyChanged;
			}
		}

		void OnDestinationPropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
		{
			OnDestinationControlPropertyChanged(sender, e);
		}

		void OnDestinationConnectionPropertyChanged(object sender, NodeEventArgs e)
		{
			OnConnectionPropertyChanged(sender, e);
		}

		void OnSwapClick(object sender, EventArgs e)
		{
			OnSwapClick();
		}

		void OnCopyClick(object sender, EventArgs e)
		{
			// Both copy buttons share this handler, and the sender decides the direction of the
			// copy.
			if (sender == this.btCopySourceToTarget)
				this.sourceControl.CopyTo(this.targetControl);
			else
				this.targetControl.CopyTo(this.sourceControl);
		}

		void OnPropertyChanged(PropertyChangedEventArgs<DestinationProperty> e)
		{
			// The flag is set before the event is raised, so subscribers read it as true.
			MappingChanged = true;
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}

		#endregion

		#region Designer

		/// <summary>
		/// The two choosers are created by CreateDestinationControl in InitializeControls, not in
		/// InitializeComponent.
		/// </summary>
		protected DestinationChooseControl sourceControl;
		protected DestinationChooseControl targetControl;
		protected SimpleButton btSwapDestinations;
		protected SimpleButton btCopySourceToTarget;
		protected SimpleButton btCopyTargetToSource;
		/// <summary>
		/// Owned by this control and disposed in Dispose.
		/// </summary>
		IContainer components = null;
		protected StorageTypes supportedTypes;
		protected bool allowChangeDatabase;
		protected bool allowCreateDatabase;
		protected TableLayoutPanel tlpLayout;
		protected TableLayoutPanel tlpButtons;

		readonly IIocContainer container;

		/// <summary>
		/// Builds only the buttons and the two layout panels. Row 0 of tlpLayout stays empty until
		/// InitializeControls adds the choosers, and InitializeStrings replaces the literal texts
		/// and tooltips.
		/// </summary>
		protected void InitializeComponent()
		{
			this.components = new Container();
			this.btSwapDestinations = new SimpleButton();
			this.btCopySourceToTarget = new SimpleButton();
			this.btCopyTargetToSource = new SimpleButton();
			this.tlpLayout = new TableLayoutPanel();
			this.tlpButtons = new TableLayoutPanel();
			this.tlpLayout.SuspendLayout();
			this.tlpButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// btSwapDestinations
			// 
			this.btSwapDestinations.Anchor = AnchorStyles.Top;
			this.btSwapDestinations.Enabled = false;
			this.btSwapDestinations.ImageOptions.Location = ImageLocation.MiddleCenter;
			this.btSwapDestinations.Location = new System.Drawing.Point(164, 0);
			this.btSwapDestinations.Margin = new Padding(8, 0, 8, 0);
			this.btSwapDestinations.Name = "btSwapDestinations";
			this.btSwapDestinations.Size = new System.Drawing.Size(26, 24);
			this.btSwapDestinations.TabIndex = 2;
			this.btSwapDestinations.ToolTip = @"Swap Source and Target settings";
			this.btSwapDestinations.Click += OnSwapClick;
			// 
			// btCopySourceToTarget
			// 
			this.btCopySourceToTarget.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btCopySourceToTarget.Enabled = false;
			this.btCopySourceToTarget.ImageOptions.Location = ImageLocation.MiddleRight;
			this.btCopySourceToTarget.Location = new System.Drawing.Point(96, 0);
			this.btCopySourceToTarget.Margin = new Padding(0);
			this.btCopySourceToTarget.Name = "btCopySourceToTarget";
			this.btCopySourceToTarget.Size = new System.Drawing.Size(60, 24);
			this.btCopySourceToTarget.TabIndex = 1;
			this.btCopySourceToTarget.Text = @"C&opy";
			this.btCopySourceToTarget.ToolTip = "Copy Source settings to Target";
			this.btCopySourceToTarget.Click += OnCopyClick;
			// 
			// btCopyTargetToSource
			// 
			this.btCopyTargetToSource.Enabled = false;
			this.btCopyTargetToSource.ImageOptions.Location = ImageLocation.MiddleLeft;
			this.btCopyTargetToSource.Location = new System.Drawing.Point(198, 0);
			this.btCopyTargetToSource.Margin = new Padding(0);
			this.btCopyTargetToSource.Name = "btCopyTargetToSource";
			this.btCopyTargetToSource.Size = new System.Drawing.Size(60, 24);
			this.btCopyTargetToSource.TabIndex = 4;
			this.btCopyTargetToSource.Text = @"Cop&y";
			this.btCopyTargetToSource.ToolTip = "Copy Target settings to Source";
			this.btCopyTargetToSource.Click += OnCopyClick;
			// 
			// tlpLayout
			// 
			this.tlpLayout.ColumnCount = 2;
			this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpLayout.Controls.Add(this.tlpButtons, 0, 1);
			this.tlpLayout.Dock = DockStyle.Fill;
			this.tlpLayout.Location = new System.Drawing.Point(0, 0);
			this.tlpLayout.Margin = new Padding(0);
			this.tlpLayout.Name = "tlpLayout";
			this.tlpLayout.Padding = new Padding(8);
			this.tlpLayout.RowCount = 2;
			this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpLayout.RowStyles.Add(new RowStyle());
			this.tlpLayout.Size = new System.Drawing.Size(370, 260);
			this.tlpLayout.TabIndex = 5;
			// 
			// tlpButtons
			// 
			this.tlpButtons.Dock = DockStyle.Fill;
			this.tlpButtons.AutoSize = true;
			this.tlpButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tlpButtons.ColumnCount = 3;
			this.tlpLayout.SetColumnSpan(this.tlpButtons, 2);
			this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpButtons.ColumnStyles.Add(new ColumnStyle());
			this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpButtons.Controls.Add(this.btCopySourceToTarget, 0, 0);
			this.tlpButtons.Controls.Add(this.btCopyTargetToSource, 2, 0);
			this.tlpButtons.Controls.Add(this.btSwapDestinations, 1, 0);
			this.tlpButtons.Location = new System.Drawing.Point(8, 228);
			this.tlpButtons.Margin = new Padding(0, 8, 0, 0);
			this.tlpButtons.Name = "tlpButtons";
			this.tlpButtons.RowCount = 1;
			this.tlpButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpButtons.Size = new System.Drawing.Size(354, 24);
			this.tlpButtons.TabIndex = 7;
			// 
			// SourceTargetControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tlpLayout);
			this.Name = "SourceTargetControl";
			this.Size = new System.Drawing.Size(370, 260);
			this.tlpLayout.ResumeLayout(false);
			this.tlpLayout.PerformLayout();
			this.tlpButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		void InitializeControls()
		{
			this.sourceControl = CreateDestinationControl();
			this.targetControl = CreateDestinationControl();

			this.sourceControl.SuspendLayout();
			this.targetControl.SuspendLayout();
			this.tlpLayout.SuspendLayout();
			this.SuspendLayout();
			//
			// sourceControl
			// 
			this.sourceControl.AllowCreateDatabase = this.allowCreateDatabase;
			this.sourceControl.AllowEditConnections = this.allowEditConnections;
			this.sourceControl.AllowChangeDatabase = this.allowChangeDatabase;
			// DestinationType is what the change handler reads to pick the default table-usage
			// text for each side.
			this.sourceControl.DestinationType = DestinationType.Source;
			this.sourceControl.Dock = DockStyle.Fill;
			this.sourceControl.Margin = new Padding(0, 0, 4, 0);
			this.sourceControl.Name = "sourceControl";
			this.sourceControl.TabIndex = 0;
			// 
			// targetControl
			// 
			this.targetControl.AllowCreateDatabase = this.allowCreateDatabase;
			this.targetControl.AllowEditConnections = this.allowEditConnections;
			this.targetControl.AllowChangeDatabase = this.allowChangeDatabase;
			this.targetControl.DestinationType = DestinationType.Target;
			this.targetControl.Dock = DockStyle.Fill;
			this.targetControl.Margin = new Padding(4, 0, 0, 0);
			this.targetControl.Name = "targetControl";
			this.targetControl.TabIndex = 1;

			this.tlpLayout.Controls.Add(this.sourceControl, 0, 0);
			this.tlpLayout.Controls.Add(this.targetControl, 1, 0);

			this.sourceControl.ResumeLayout(false);
			this.targetControl.ResumeLayout(false);
			this.tlpLayout.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

			// Supported types and the Database storage type are assigned after layout resumes and
			// before any event subscription.
			this.sourceControl.SupportedTypes = supportedTypes;
			this.targetControl.SupportedTypes = supportedTypes;

			this.sourceControl.StorageType = StorageTypes.Database;
			this.targetControl.StorageType = StorageTypes.Database;

			this.sourceControl.Caption = GlossaryRes.Source;
			this.targetControl.Caption = GlossaryRes.Target;
		}

		/// <summary>
		/// Replaces the designer's literal button texts and tooltips with resource strings, so it
		/// must run after InitializeComponent.
		/// </summary>
		protected void InitializeStrings()
		{
			this.btCopyTargetToSource.Text = CompareRes.SourceTargetControl_btCopyTargetToSource_Text;
			this.btCopySourceToTarget.Text = CompareRes.SourceTargetControl_btCopySourceToTarget_Text;

			this.btSwapDestinations.ToolTip = CompareSR.SourceTargetControl_ChangeDestinationsHint;
			this.btCopySourceToTarget.ToolTip = CompareSR.SourceTargetControl_CopySourceToTargetHint;
			this.btCopyTargetToSource.ToolTip = CompareSR.SourceTargetControl_CopyTargetToSourceHint;
		}
	}
}

/*
 * Lets the user pick tables for an import from a tree of database objects that an
 * OracleSelectableTableHierarchy loads asynchronously over the wizard's connection. The first
 * LoadStateInternal builds the hierarchy and subscribes to its refresh events. Each change of the
 * show-all check box then sets the hierarchy's schema type and either hands the hierarchy to
 * ocTables or clears it and restarts its refresh. While a refresh runs, the check box and Cancel
 * are disabled and CanContinue is false. SaveState stops any refresh and turns the selected
 * objects into the wizard's TableList.
 */
namespace Devart.SytaTor.Wizards.Export
{
  #region Using

  using System;
  using System.Windows.Forms;
  using Devart.SytaTor;
  using Devart.Shell;
  using Devart.Shell.Common.Hierarchy;
  using Devart.Shell.Common.Utils;
  using Devart.Shell.Wizards;
  using Devart.SytaTor.DbObjects.Oracle;
  using Devart.SytaTor.Oracle;

  #endregion

  /// <summary>
  /// Summary description for ImportTableSelectPage.
  /// </summary>
  public class ImportTableSelectPage : WizardPage
  {
    #region Win controls

    private System.ComponentModel.Container components = null;
    private CheckBox chkAll;
    private ObjectSelectControl ocTables;

    #endregion

    /// <summary>
    /// Makes LoadStateInternal build the hierarchy only on the first visit, so returning to the
    /// page keeps the loaded tree and the selection.
    /// </summary>
    private bool isInited = false;

    private ImportWizard _wizard;
    private IDataConnectionHierarchy _dataConnectionHierarchy;
    /// <summary>
    /// The handlers are held in fields so that subscribing and unsubscribing use the same delegate
    /// instances; the check box handler is also detached and reattached by showAllCheckedChange.
    /// </summary>
    private EventHandler _treeRefreshedHandler;
    private EventHandler<NodeEventArgs> _treeRefreshStartedHandler;
    private EventHandler<HierarchyAsyncErrorEventArgs> _treeAsyncErrorHandler;
    private EventHandler _showAllCheckedChangeHandler;
    /// <summary>
    /// Stays true until the first showAllCheckedChange passes the hierarchy to
    /// ocTables.InitializeTree; later toggles restart the refresh on the hierarchy directly.
    /// </summary>
    private bool _firstRefresh;
    
    #region Ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="ImportTableSelectPage"/> class.
    /// </summary>
    /// <param name="wizard">The wizard</param>
    public ImportTableSelectPage(IWizard wizard)
      : base(wizard)
    {
      InitializeComponent();
      SetResources();
      _treeRefreshStartedHandler = new EventHandler<NodeEventArgs>(treeRefreshStarted);
      _treeRefreshedHandler = new EventHandler(treeRefreshed);
      _treeAsyncErrorHandler = new EventHandler<HierarchyAsyncErrorEventArgs>(treeAsycError);
      _showAllCheckedChangeHandler = new EventHandler(showAllCheckedChange);
      chkAll.CheckedChanged += _showAllCheckedChangeHandler;
      // Throws InvalidCastException if the wizard is not an ImportWizard.
      _wizard = (ImportWizard)wizard;
    }

    #endregion

    #region Methods

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          // Errors from stopping the refresh are swallowed so that the hierarchy and components
          // are still released.
          ocTables.StopRefresh(false);
        }
        catch
        {
        }

        // The hierarchy is null if the page was never loaded, so there is nothing to unsubscribe
        // or dispose.
        if (_dataConnectionHierarchy != null)
        {
          UnsubscribeTreeEvents();
          _dataConnectionHierarchy.TryDispose();
        }

        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    protected override bool CanContinue
    {
      get
      {
        // Next is allowed only with at least one selected object and no refresh running.
        return ocTables.SelectedObjectsCount > 0 && !TreeIsRefreshing;
      }
    }

    /// <summary>
    /// Gets the value indicating whether this instance is refreshing.
    /// </summary>
    private bool TreeIsRefreshing
    {
      get
      {
        // Dereferences the hierarchy, so it (and UpdateButtons and CanContinue, which use it)
        // needs LoadStateInternal to have run first.
        return ((IHierarchy)_dataConnectionHierarchy).IsRefreshing;
      }
    }

    /// <summary>
    /// Gets schema type for current server and state of the chkAll control
    /// </summary>
    private SchemaType DefaultSchemaType
    {
      get
      {
        // For example, unchecked gives Default whatever the connection uses; checked gives User
        // for a User connection and All for any other.
        SchemaType connectionSchemaType = _wizard.ConnectionSupport.SchemaType;

        if (!this.chkAll.Checked)
        {
          return SchemaType.Default;
        }

        if (connectionSchemaType != SchemaType.User)
        {
          return SchemaType.All;
        }
        else
        {
          return SchemaType.User;
        }
      }
    }

    protected override void LoadStateInternal(bool reload)
    {
      base.LoadStateInternal(reload);

      if (isInited)
        return;

      isInited = true;

      if (_dataConnectionHierarchy != null)
      {
        UnsubscribeTreeEvents();
      }

      _dataConnectionHierarchy = new OracleSelectableTableHierarchy(_wizard.ConnectionSupport);
      _firstRefresh = true;

      SubscribeTreeEvents();

      // Show-all starts checked whenever the connection's schema type is not Default.
      bool newShowAll = _wizard.ConnectionSupport.SchemaType != SchemaType.Default;

      // Assigning Checked its current value raises no CheckedChanged, so the handler is called
      // directly; either branch therefore loads the tree exactly once.
      if (newShowAll == chkAll.Checked)
      {
        this.showAllCheckedChange(this.chkAll, null);
      }
      else
      {
        chkAll.Checked = newShowAll;
      }
    }

    public override void SaveState()
    {
      base.SaveState();

      // Buttons stay disabled while the refresh is stopped, and the finally block re-enables them
      // even if StopRefresh throws.
      this.Wizard.SetButtonsState(WizardButtons.Enabled, false);

      try
      {
        ocTables.StopRefresh(true);
      }
      finally
      {
        this.Wizard.SetButtonsState(WizardButtons.Enabled, true);
        UpdateButtons();
      }

      // The first argument is true when the client version number is below a fixed threshold.
      _wizard.TableList =
        ExportTablePage.CreateQueryFromSelection(
        _wizard.ClientVersionNumber < 92060, _wizard.ConnectionSupport.Database, ocTables.SelectedObjects, true);
    }

    protected override void UpdateButtons()
    {
      base.UpdateButtons();
      // Cancel is disabled for as long as the tree is refreshing.
      this.Wizard.SetButtonsState(WizardButtons.Cancel, !TreeIsRefreshing);
    }

    void UnsubscribeTreeEvents()
    {
      ((IHierarchy)_dataConnectionHierarchy).RefreshStarted -= _treeRefreshStartedHandler;
      ((IHierarchy)_dataConnectionHierarchy).Refreshed -= _treeRefreshedHandler;
      ((IHierarchy)_dataConnectionHierarchy).AsyncError -= _treeAsyncErrorHandler;
    }

    #endregion

    #region Controls

    private void InitializeComponent()
    {
      this.ocTables = new ObjectSelectControl();
      this.chkAll = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // ocTables
      // 
      this.ocTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ocTables.Location = new System.Drawing.Point(8, 8);
      this.ocTables.Name = "ocTables";
      this.ocTables.Size = new System.Drawing.Size(484, 226);
      this.ocTables.TabIndex = 0;
      this.ocTables.UseFullName = true;
      this.ocTables.SelectedObjectsChanged += new EventHandler(ocTables_SelectedObjectsChanged);
      // 
      // chkAll
      // 
      this.chkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkAll.Location = new System.Drawing.Point(8, 242);
      this.chkAll.Name = "chkAll";
      this.chkAll.Size = new System.Drawing.Size(200, 16);
      this.chkAll.TabIndex = 1;
      // 
      // ImportTableSelectPage
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.chkAll,
            this.ocTables});
      this.Location = new System.Drawing.Point(0, 72);
      this.Name = "ImportTableSelectPage";
      this.Size = new System.Drawing.Size(500, 266);
      this.ResumeLayout(false);
      this.chkAll.Text = "&Show all tables";

    }

    #endregion

    #region Resources

    private void SetResources()
    {
      // The localized text replaces the designer default assigned at the end of
      // InitializeComponent.
      this.chkAll.Text = OracleWizardsRes.ImportTableSelectPage_chkShowAll_Text;
    }

    #endregion

    #region Event handler

    void showAllCheckedChange(object sender, EventArgs e)
    {
      // During a refresh the toggle is reverted with the handler detached, so the revert does not
      // re-enter this method and the schema type stays unchanged.
      if (((IHierarchy)_dataConnectionHierarchy).IsRefreshing)
      {
        this.chkAll.CheckedChanged -= this._showAllCheckedChangeHandler;
        this.chkAll.Checked = !chkAll.Checked;
        this.chkAll.CheckedChanged += this._showAllCheckedChangeHandler;
        return;
      }

      ServiceManager.Wait.Start();

      try
      {
        // The schema type must be set before the tree is initialized or refreshed, because the
        // load uses it.
        _dataConnectionHierarchy.SchemaType = DefaultSchemaType;

        if (_firstRefresh)
        {
          ocTables.InitializeTree(_dataConnectionHierarchy);
          _firstRefresh = false;
        }
        else
        {
          // Clears the selected objects and the hierarchy, then StartRefresh(null) reloads the
          // tree with the new schema type.
          ocTables.ClearObjects();
          ((IHierarchy)_dataConnectionHierarchy).ClearHierarchy();
          ((IHierarchy)_dataConnectionHierarchy).StartRefresh(null);
        }

      }
      catch (Exception exception)
      {
        // Load errors are shown to the user with the parent control as owner rather than
        // propagated.
        ServiceManager.Messages.ShowError((IWin32Window)this.Parent, exception);
      }
      finally
      {
        ServiceManager.Wait.Stop();
      }
    }

    void treeRefreshStarted(object sender, NodeEventArgs e)
    {
      UpdateButtons();
      chkAll.Enabled = false;
    }

    void treeRefreshed(object sender, EventArgs e)
    {
      UpdateButtons();
      // Refreshed and AsyncError both re-enable the check box, so a failed load does not leave the
      // page locked.
      chkAll.Enabled = true;
    }

    private void treeAsycError(object sender, AsyncExceptionEventArgs e)
    {
      UpdateButtons();
      chkAll.Enabled = true;
    }

    private void ocTables_SelectedObjectsChanged(object sender, EventArgs e)
    {
      // A selection change can flip CanContinue, so the buttons are re-evaluated.
      UpdateButtons();
    }

    private void SubscribeTreeEvents()
    {
      ((IHierarchy)_dataConnectionHierarchy).RefreshStarted += _treeRefreshStartedHandler;
      ((IHierarchy)_dataConnectionHierarchy).Refreshed += _treeRefreshedHandler;
      ((IHierarchy)_dataConnectionHierarchy).AsyncError += _treeAsyncErrorHandler;
    }

    #endregion
  }
}

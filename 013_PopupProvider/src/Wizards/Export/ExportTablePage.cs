/*
 * A wizard page where the user picks the tables to export, can add an extra query, and has the
 * choice written back to the Oracle export wizard. LoadStateInternal builds an
 * OracleSelectableTableHierarchy once and hooks its refresh events. The Show all tables check box
 * sets the hierarchy's schema type and then either initializes the selection tree or clears and
 * refreshes it. While the hierarchy refreshes or the selection control is locked, Next and the
 * check box are disabled. SaveState stops any refresh, turns the selection into a comma-separated
 * table list and copies the query form's text into WhereOptions.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Devart.SytaTor;
using Devart.SytaTor.Common;
using Devart.SytaTor.DbObjects;

using Devart.Shell;
using Devart.Shell.Common.Hierarchy;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.Wizards;

#endregion

namespace Devart.SytaTor.Wizards.Export
{
  public class ExportTablePage : WizardPage
  {
    #region Constructors
    public ExportTablePage(IWizard wizard) : base(wizard)
    {
      InitializeComponent();
      // This runs after InitializeComponent, so the resource strings replace the default button
      // and check box texts set there.
      InitializeResources();
      btnSelect.LeftText = Oracle.OracleSR.ExportTablePage_LeftText;
      btnSelect.RightText = Oracle.OracleSR.ExportTablePage_RightText;
      // The handler delegates are kept in fields so the same instances can later be detached from
      // the hierarchy and the check box.
      refreshStarted = new EventHandler<NodeEventArgs>(selecTableStartRefreshingHandler);
      refreshed = new EventHandler(selecTableEndRefreshingHandler);
      asyncError = new EventHandler<HierarchyAsyncErrorEventArgs>(selecTableAsyncErrorEventHandler);
      _showAllTablesChangedEventHandler = new EventHandler(showAllTablesCheckedChangedEventHandler);
      chkShowAll.CheckedChanged += _showAllTablesChangedEventHandler;

      WinUtils.FixFPU();

      // Both fonts derive from the query button's font; UpdateQueryButtonFont switches between
      // them.
      regular = new Font(btQuery.Font, FontStyle.Regular);
      bold = new Font(regular, FontStyle.Bold);
      exportUtilityWizard = (Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard)wizard;
    }
    #endregion

    #region Methods
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {        
        // Errors from stopping the selection control's refresh are ignored, so the remaining
        // resources are still released.
        try
        {
          btnSelect.StopRefresh(false);
        }
        catch
        {
        }
        if (selectTableHierarchy != null)
        {
          UnRegisterSelectedTableHierarchyHandlers();
        }
        if (components != null)
        {
          components.Dispose();
        }
        if(_frmQuery != null)
        {
          _frmQuery.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Properties
    /// <summary>
    /// Determines whether go to the next stage.
    /// </summary>
    protected override bool CanContinue
    {
      get { return btnSelect.SelectedObjectsCount > 0 && !Updating; }
    }

    private bool Updating
    {
      // True while the selection control reports a lock or the hierarchy is refreshing; it gates
      // both CanContinue and the Next button.
      get { return locking || selectTableHierarchy != null && selectTableHierarchy.IsRefreshing; }
    }

    private SchemaType GetCurrentSchemaType()
    {
      SchemaType st = exportUtilityWizard.ConnectionSupport.SchemaType;
      // An unchecked box always yields None; a checked box yields SYSTEM only when the connection
      // itself uses SYSTEM, and ALL otherwise.
      if (!chkShowAll.Checked)
        return SchemaType.None;
      if (st != SchemaType.SYSTEM)
        return SchemaType.ALL;
      else
        return SchemaType.SYSTEM;
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Loads the state.
    /// </summary>
    /// <param name="reload">If <c>true</c> the state must be reloaded.</param>
    protected override void LoadStateInternal(bool reload)
    {
      base.LoadStateInternal(reload);

      // The stateLoaded flag makes the hierarchy setup run only on the first load; later loads
      // only refresh the base state.
      if (stateLoaded)
        return;

      stateLoaded = true;

      if (selectTableHierarchy != null)            
        UnRegisterSelectedTableHierarchyHandlers();

      selectTableHierarchy = new OracleSelectableTableHierarchy(exportUtilityWizard.ConnectionSupport);

      // treeInitialized tells the check box handler that the tree still needs InitializeTree
      // rather than a clear and refresh.
      treeInitialized = true;
      selectTableHierarchy.RefreshStarted += refreshStarted;
      selectTableHierarchy.Refreshed += refreshed;
      selectTableHierarchy.AsyncError += asyncError;

      bool show = exportUtilityWizard.ConnectionSupport.SchemaType != SchemaType.None;
      // Assigning Checked its current value raises no CheckedChanged, so the handler is called
      // directly to make sure the tree gets built either way.
      if (show == chkShowAll.Checked)
        showAllTablesCheckedChangedEventHandler(chkShowAll, null);
      else
        chkShowAll.Checked = show;

      if (exportUtilityWizard.Schema != null)      
        btnSelect.ExpandNodeByPath(exportUtilityWizard.Schema.Name);

      UpdateButtons();
    }

    /// <summary>
    /// Saves the state.
    /// </summary>
    public override void SaveState()
    {
      base.SaveState();

      // All wizard buttons are disabled while the refresh is stopped, and they are re-enabled in
      // finally even if StopRefresh throws.
      Wizard.SetButtonsState(WizardButtons.All, false);
      try
      {
        btnSelect.StopRefresh(true);
      }
      finally
      {
        Wizard.SetButtonsState(WizardButtons.All, true);
      }
      UpdateButtons();

      // useHexFilter is true when the wizard's ClientVersionNumber is below 92060;
      // specificTablesNeeded starts false, so owner qualification is decided from the selection
      // itself.
      exportUtilityWizard.Tables = CreateQueryFromSelection(exportUtilityWizard.ClientVersionNumber < 92060, exportUtilityWizard.ConnectionSupport.Database, btnSelect.SelectedObjects, false);

      // Without an opened query form, the where options are empty.
      if(_frmQuery != null)
        exportUtilityWizard.WhereOptions = _frmQuery.edQuery.Text;
      else
        exportUtilityWizard.WhereOptions = string.Empty;
    }

    /// <summary>
    /// Updates the buttons.
    /// </summary>
    protected override void UpdateButtons()
    {
      base.UpdateButtons();
      Wizard.SetButtonsState(WizardButtons.Next, !Updating);
    }
    #endregion
    #region Service functions
    private void UpdateQueryButtonFont()
    {
      if (_frmQuery != null)
      {
        // Bold marks a non-empty additional query.
        if (_frmQuery.edQuery.Text.Length > 0)
          btQuery.Font = bold;
        else
          btQuery.Font = regular;
      }
    }

    /// <summary>
    /// selectedObjects maps keys to SortedLists whose values are INodes; the NodeObject of each
    /// node is collected as a table.
    /// </summary>
    internal static string CreateQueryFromSelection(bool useHexFilter, string currentSchemaName, Hashtable selectedObjects, bool specificTablesNeeded)
    {
      ArrayList selectedTables = new ArrayList();
      foreach (DictionaryEntry de in selectedObjects)
      {
        SortedList objects = (SortedList) de.Value;
        foreach (DictionaryEntry deSchemaObjects in objects)
        {
          selectedTables.Add(((INode) deSchemaObjects.Value).NodeObject);
        }
      }

      // An empty selection yields an empty string.
      if (selectedTables.Count == 0)
        return string.Empty;

      // Names stay unqualified only if every table has the same owner and that owner equals
      // currentSchemaName; otherwise each name is written with its owner. With mixed owners the
      // tables are also sorted by owner. Example: SCOTT.EMP and SCOTT.DEPT with current schema
      // SCOTT give EMP, DEPT; adding HR.JOBS makes every entry owner-qualified, with HR first.
      if (!specificTablesNeeded)
      {
        bool possibleNoNamesInQuery = true;
        // prevOwner is the first table's owner and is never updated, so every owner is compared
        // with that first one.
        string prevOwner = ((IDbObject) selectedTables[0]).Owner;
        foreach (IDbObject ido in selectedTables)
        {
          if (ido.Owner != prevOwner)
          {
            possibleNoNamesInQuery = false;
            break;
          }
        }
        specificTablesNeeded = possibleNoNamesInQuery;
        if (!specificTablesNeeded)
          selectedTables.Sort(new TablesObjectComparer());
        specificTablesNeeded = specificTablesNeeded && prevOwner == currentSchemaName;
      }

      for (int i = 0; i < selectedTables.Count; i++)
        selectedTables[i] = TableToString((IDbObject) selectedTables[i], useHexFilter, !specificTablesNeeded);

      string result = string.Empty;
      foreach (string s1 in selectedTables)
        result += s1;

      // Each entry ends with a comma and a space; removing the last two characters drops the
      // trailing separator, giving for example EMP, DEPT.
      if (result.Length >= 2)
        result = result.Remove(result.Length - 2, 2);
      return result;
    }

    internal static string TableToString(IDbObject table, bool useHexFilter, bool withOwner)
    {
      bool needQuotesInName;
      string tableName = GetTableName(table, useHexFilter, withOwner, out needQuotesInName);
      // Names that need quoting are wrapped in single quotes, on top of whatever quoting
      // GetTableName applied.
      if(needQuotesInName)
        tableName = "'" + tableName + "'";
      return tableName + ", ";
    }

    private static string GetTableName(IDbObject table, bool useHexFilter, bool withOwner, out bool needQuotesInName)
    {
      needQuotesInName = false;
      ISchemaObjectNameConverter schemaObjectNameConverter = ServiceManager.GetContainer(table.ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();

      string possibleNewTableName = schemaObjectNameConverter.Validate(table.Name, ValidateOptions.QuotedIdentifier | ValidateOptions.CaseSensitive, QuoteKind.Always, null);
      // If validating the name with QuoteKind.Always changes it, the name counts as needing
      // quotes; the owner is checked the same way only when withOwner is set.
      bool includesNotSquareCaps = (table.Name != possibleNewTableName);

      bool includesNotSquareCapsOwner = withOwner;
      if(withOwner)
      {
        includesNotSquareCapsOwner = (table.Owner != schemaObjectNameConverter.Validate(table.Owner, ValidateOptions.QuotedIdentifier | ValidateOptions.CaseSensitive, QuoteKind.Always, null));
      }

      //no need to enclose name in square caps
      if (!includesNotSquareCaps && !includesNotSquareCapsOwner)
        return withOwner ? table.FullName : table.Name;

      needQuotesInName = true;

      // With the hex filter, owner and name go inside one pair of double quotes as Owner.Name;
      // otherwise FullName or the validated name is returned.
      if(useHexFilter)
      {
        return withOwner? string.Format("\"{0}.{1}\"", table.Owner, table.Name) : string.Format("\"{0}\"", table.Name);
      }

      return withOwner ? table.FullName: possibleNewTableName;
    }

    private void UnRegisterSelectedTableHierarchyHandlers()
    {
      selectTableHierarchy.RefreshStarted -= refreshStarted;
      selectTableHierarchy.Refreshed -= refreshed;
      selectTableHierarchy.AsyncError -= asyncError;
      // Handlers are removed before the hierarchy is disposed and the field is cleared, so
      // Updating and later loads see no hierarchy.
      selectTableHierarchy.TryDispose();
      selectTableHierarchy = null;
    }
    #endregion
    #region Init UI
    private void InitializeComponent()
    {
      this.btnSelect = new ObjectSelectControl();
      this.btQuery = new SimpleButton();
      this.chkShowAll = new CheckEdit();
      this.SuspendLayout();

      this.btnSelect.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
      this.btnSelect.Location = new Point(8, 0);
      this.btnSelect.Name = "ocTables";
      this.btnSelect.ShowHeader = true;
      this.btnSelect.Size = new Size(484, 232);
      this.btnSelect.TabIndex = 0;
      this.btnSelect.UseFullName = true;
      this.btnSelect.Lock += new EventHandler(selecTableObjectLockHandler);
      this.btnSelect.Unlock += new EventHandler(selecTableObjectUnlockHandler);
      this.btnSelect.SelectedObjectsChanged += new EventHandler(selecTableSelectedObjectsChangedHandler);

      this.btQuery.Location = new Point(268, 240);
      this.btQuery.Name = "btQuery";
      this.btQuery.Size = new Size(224, 21);
      this.btQuery.TabIndex = 2;
      this.btQuery.Click += new EventHandler(OnShowQuery);

      this.chkShowAll.Location = new Point(8, 240);
      this.chkShowAll.Name = "chkShowAll";
      this.chkShowAll.Size = new Size(206, 16);
      this.chkShowAll.TabIndex = 1;

      this.Controls.AddRange(new Control[] { this.btnSelect, this.chkShowAll, this.btQuery });
      this.Location = new Point(0, 72);
      this.Name = "ExportTablePage";
      this.Size = new Size(500, 270);
      this.ResumeLayout(false);

      this.btQuery.Text = "&Additional query...";
      this.chkShowAll.Text = "&Show all tables";
    }

    private void InitializeResources()
    {
      this.btQuery.Text = Oracle.OracleWizardsRes.ExportTablePage_btQuery_Text;
      this.chkShowAll.Text = Oracle.OracleWizardsRes.ExportTablePage_chkShowAll_Text;
    }
    #endregion
    #region Events handlers
    private void OnShowQuery(object sender, EventArgs e)
    {
      // The query form is created on first use and then reused, so its text persists between
      // openings.
      if(_frmQuery == null)
        _frmQuery = new q3on.ExportQueryForm(exportUtilityWizard.ConnectionSupport);
      string oldText = _frmQuery.edQuery.Text;
      // Cancel restores the text that was present before the dialog opened, discarding any
      // cancelled edits.
      if (_frmQuery.ShowDialog(this.FindForm()) == DialogResult.Cancel)
      {
        _frmQuery.edQuery.Text = oldText;
        return;
      }
      UpdateQueryButtonFont();
    }

    private void showAllTablesCheckedChangedEventHandler(object sender, EventArgs e)
    {
      // During a refresh the change is undone with the handler detached, so reverting the box does
      // not re-enter this method.
      if (selectTableHierarchy.IsRefreshing)
      {
        chkShowAll.CheckedChanged -= _showAllTablesChangedEventHandler;
        chkShowAll.Checked = !chkShowAll.Checked;
        chkShowAll.CheckedChanged += _showAllTablesChangedEventHandler;
        return;
      }
      // The wait indicator is stopped in finally, and exceptions go to
      // ServiceManager.HandleException instead of propagating.
      ServiceManager.Wait.Start();
      try
      {
        selectTableHierarchy.SchemaType = GetCurrentSchemaType();
        // The first call hands the hierarchy to the selection control; later calls clear the
        // current objects and the hierarchy and start a new refresh.
        if (treeInitialized)
        {
          btnSelect.InitializeTree(selectTableHierarchy);
          treeInitialized = false;
        }
        else
        {
          btnSelect.ClearObjects();
          selectTableHierarchy.ClearHierarchy();
          selectTableHierarchy.StartRefresh(null);
        }
      }
      catch (Exception ex)
      {
        ServiceManager.HandleException(this, ex);
      }
      finally
      {
        ServiceManager.Wait.Stop();
      }
    }

    private void selecTableDisabledCollectionChangedHandler(object sender, ListChangedEventArgs e)
    {
      UpdateButtons();
    }

    private void selecTableStartRefreshingHandler(object sender, NodeEventArgs e)
    {
      UpdateButtons();
      // The check box stays disabled during a refresh; the end-of-refresh and error handlers
      // re-enable it.
      chkShowAll.Enabled = false;
    }

    private void selecTableEndRefreshingHandler(object sender, EventArgs e)
    {
      UpdateButtons();
      chkShowAll.Enabled = true;
    }

    private void selecTableAsyncErrorEventHandler(object sender, AsyncExceptionEventArgs e)
    {
      UpdateButtons();
      chkShowAll.Enabled = true;
    }

    private void selecTableSelectedObjectsChangedHandler(object sender, EventArgs e)
    {
      UpdateButtons();
    }

    private void selecTableObjectLockHandler(object sender, EventArgs e)
    {
      chkShowAll.Enabled = false;
      // locking feeds Updating, so a lock blocks Next and CanContinue until Unlock arrives.
      locking = true;
      UpdateButtons();
    }

    private void selecTableObjectUnlockHandler(object sender, EventArgs e)
    {
      chkShowAll.Enabled = true;
      locking = false;
      UpdateButtons();
    }
    #endregion
    #region Fields and Constants
    private ObjectSelectControl btnSelect;
    private bool locking;
    private SimpleButton btQuery;
    private CheckEdit chkShowAll;
    private Container components = null;
    private Font regular;
    private Font bold;
    private bool stateLoaded;
    private Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard exportUtilityWizard;
    private q3on.ExportQueryForm _frmQuery = null;
    /// <summary>
    /// Created in LoadStateInternal and released by UnRegisterSelectedTableHierarchyHandlers.
    /// </summary>
    private IDataConnectionHierarchy selectTableHierarchy;
    private EventHandler _showAllTablesChangedEventHandler;
    private EventHandler<NodeEventArgs> refreshStarted;
    private EventHandler<HierarchyAsyncErrorEventArgs> asyncError;
    private EventHandler refreshed;
    /// <summary>
    /// Stays true until the first InitializeTree call in the check box handler.
    /// </summary>
    private bool treeInitialized = true;
    #endregion
  }
}

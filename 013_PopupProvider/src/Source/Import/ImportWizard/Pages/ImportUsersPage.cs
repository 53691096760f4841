/*
 * Edits a list of from-user/to-user pairs for an import in a DevExpress grid bound to a two-column
 * DataTable. The table is kept ending with one blank row that serves as the entry row. RowUpdated
 * validates each committed row: it marks empty halves with column errors, deletes rows cleared to
 * blank, and appends a new blank row once the last one is filled. isPageComplete, recomputed after
 * edits and deletes, allows continuing only when a pair exists besides the blank row and no row
 * has errors. SaveState joins the pairs into comma-separated FromUser and ToUser strings on the
 * wizard.
 */
namespace Devart.SytaTor.Wizards.Export
{
  using System;
  using System.Windows.Forms;
  using System.Data;
  using DevExpress.XtraGrid.Views.Grid;
  using DevExpress.XtraGrid.Views.Base;
  using Devart.Shell.Wizards;
  using Devart.Shell;
  using Devart.SytaTor.Oracle;

  /// <summary>
  /// Summary description for ImportUsersPage.
  /// </summary>
  public class ImportUsersPage : WizardPage
  {
    private System.ComponentModel.Container components = null;
    private DevExpress.XtraGrid.GridControl gridControl;
    private GridView gridView;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riFromUser;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riToUser;
    private DataTable dataTable;
    private DataColumn dataColumn1;
    private DataColumn dataColumn2;
    private DevExpress.XtraGrid.Columns.GridColumn colFromuser1;
    private DevExpress.XtraGrid.Columns.GridColumn colTouser1;
    private bool isInited = false;
    /// <summary>
    /// Read by CanContinue; recomputed by RowUpdated, the Delete key handler and SaveState.
    /// </summary>
    private bool isPageComplete = true;

    public ImportUsersPage(IWizard wizard)
      : base(wizard)
    {
      InitializeComponent();
      SetResources();

      // These names must match the grid columns' FieldName values and the names SaveState reads
      // the rows by.
      dataColumn1.ColumnName = "From user";
      dataColumn2.ColumnName = "To user";
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
          components.Dispose();

      base.Dispose(disposing);
    }

    protected override bool CanContinue
    {
      get
      {
        return isPageComplete;
      }
    }

    protected override void LoadStateInternal(bool reload)
    {
      base.LoadStateInternal(reload);

      if (isInited)
        return;

      isInited = true;

      ImportWizard wizard = this.Wizard as ImportWizard;

      if (wizard == null)
        return;

      // Both combo boxes list the same available users; riFromUser accepts typed text, while
      // riToUser hides its text editor.
      foreach (string user in wizard.AvailableUsers)
      {
        riFromUser.Items.Add(user);
        riToUser.Items.Add(user);
      }

      DataRow row;
      row = dataTable.NewRow();
      // Seeds a first pair mapping the wizard schema's name to itself, followed by the blank entry
      // row.
      row[0] = row[1] = wizard.Schema.Name;
      dataTable.Rows.Add(row);
      dataTable.Rows.Add(dataTable.NewRow());
      isPageComplete = true;
    }

    public override void SaveState()
    {
      base.SaveState();

      ImportWizard wizard = this.Wizard as ImportWizard;

      if (wizard == null)
        return;

      // Both strings are cleared first, so an incomplete page leaves them empty.
      wizard.FromUser = wizard.ToUser = string.Empty;
      // For example, a table holding only the blank row has Count 1 and is incomplete.
      isPageComplete = (dataTable.Rows.Count > 1 && !dataTable.HasErrors);
      if (!isPageComplete)
        return;
      string comaSeparator = ", ";
      // Count - 1 skips the trailing blank row. For example, with rows (A,B), (C,D) and blank,
      // FromUser becomes FormUserName(A) + ", " + FormUserName(C).
      for (int i = 0; i < dataTable.Rows.Count - 1; ++i)
      {
        DataRow row = dataTable.Rows[i];
        string from = row["From user"].ToString().Trim();
        string to = row["To user"].ToString();
        from = ImportWizard.FormUserName(from);
        to = ImportWizard.FormUserName(to);
        if (i > 0)
        {
          from = comaSeparator + from;
          to = comaSeparator + to;
        }
        wizard.FromUser += from;
        wizard.ToUser += to;
      }
    }


    #region Controls

    private void InitializeComponent()
    {
      this.gridControl = new DevExpress.XtraGrid.GridControl();
      this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.riFromUser = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.riToUser = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.dataTable = new System.Data.DataTable();
      this.dataColumn1 = new System.Data.DataColumn();
      this.dataColumn2 = new System.Data.DataColumn();
      this.colFromuser1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colTouser1 = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.riFromUser)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.riToUser)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
      this.SuspendLayout();
      // 
      // gridControl
      // 
      this.gridControl.DataSource = this.dataTable;
      this.gridControl.Location = new System.Drawing.Point(8, 8);
      this.gridControl.MainView = this.gridView;
      this.gridControl.Name = "gridControl";
      this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riFromUser,
            this.riToUser});
      this.gridControl.Size = new System.Drawing.Size(480, 248);
      this.gridControl.TabIndex = 5;
      this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
      this.gridControl.LostFocus += new System.EventHandler(this.gridControl_LostFocus);
      // 
      // gridView
      // 
      this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFromuser1,
            this.colTouser1});
      this.gridView.GridControl = this.gridControl;
      this.gridView.Name = "gridView";
      this.gridView.OptionsCustomization.AllowColumnMoving = false;
      this.gridView.OptionsCustomization.AllowColumnResizing = false;
      this.gridView.OptionsCustomization.AllowFilter = false;
      this.gridView.OptionsCustomization.AllowGroup = false;
      this.gridView.OptionsCustomization.AllowSort = false;
      this.gridView.OptionsHint.ShowCellHints = false;
      this.gridView.OptionsHint.ShowColumnHeaderHints = false;
      this.gridView.OptionsMenu.EnableColumnMenu = false;
      this.gridView.OptionsMenu.EnableFooterMenu = false;
      this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridView.OptionsNavigation.EnterMoveNextColumn = true;
      this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
      this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
      this.gridView.OptionsView.ShowDetailButtons = false;
      this.gridView.OptionsView.ShowGroupPanel = false;
      this.gridView.OptionsView.ShowIndicator = true;
      this.gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView_RowUpdated);
      this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
      this.gridView.Click += new System.EventHandler(this.gridView_Click);
      // 
      // riFromUser
      // 
      this.riFromUser.AutoHeight = false;
      this.riFromUser.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.riFromUser.Name = "riFromUser";
      this.riFromUser.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
      this.riFromUser.ReadOnly = false;
      // 
      // riToUser
      // 
      this.riToUser.AutoHeight = false;
      this.riToUser.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.riToUser.Name = "riToUser";
      this.riToUser.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.riToUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
      // 
      // dataTable
      // 
      this.dataTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2});
      this.dataTable.TableName = "Users";
      // 
      // colFromuser1
      // 
      this.colFromuser1.ColumnEdit = this.riFromUser;
      this.colFromuser1.FieldName = "From user";
      this.colFromuser1.Name = "colFromuser1";
      this.colFromuser1.Visible = true;
      this.colFromuser1.VisibleIndex = 0;
      // 
      // colTouser1
      // 
      this.colTouser1.ColumnEdit = this.riToUser;
      this.colTouser1.FieldName = "To user";
      this.colTouser1.Name = "colTouser1";
      this.colTouser1.Visible = true;
      this.colTouser1.VisibleIndex = 1;
      // 
      // ImportUsersPage
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.gridControl});
      this.Location = new System.Drawing.Point(0, 72);
      this.Name = "ImportUsersPage";
      this.Size = new System.Drawing.Size(500, 270);
      ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.riFromUser)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.riToUser)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
      this.ResumeLayout(false);
      this.colFromuser1.Caption = "From user";
      this.colTouser1.Caption = "To user";

    }

    #endregion

    #region Resources

    private void SetResources()
    {
      this.colFromuser1.Caption = OracleWizardsRes.ImportUsersPage_colFromuser1_Caption;
      this.colTouser1.Caption = OracleWizardsRes.ImportUsersPage_colTouser1_Caption;
    }

    #endregion

    #region Event handler

    private void gridView_RowUpdated(object sender, RowObjectEventArgs e)
    {
      DataRowView dataRowView = e.Row as DataRowView;

      // New rows that are not yet committed are not validated.
      if (dataRowView == null || dataRowView.IsNew)
      {
        return;
      }

      DataRow dataRow = dataRowView.Row;
      string fromUser = dataRow[0].ToString().Trim();
      string toUser = dataRow[1].ToString().Trim();

      if (fromUser == string.Empty && toUser == string.Empty)
      {
        // A blank last row stays as the entry row with its errors cleared; a row blanked anywhere
        // else is deleted.
        if (dataRow == this.dataTable.Rows[this.dataTable.Rows.Count - 1])
        {
          dataRow.SetColumnError(0, string.Empty);
          dataRow.SetColumnError(1, string.Empty);
        }
        else
        {
          dataRow.Delete();
        }
      }
      else
      {
        // Each empty half gets an error and each filled half has its error cleared; any remaining
        // error makes HasErrors block continuing.
        if (fromUser == string.Empty)
        {
          dataRow.SetColumnError(0, OracleSR.ErrorInvalidImportUsersSpecified);
        }
        else
        {
          dataRow.SetColumnError(0, string.Empty);
        }

        if (toUser == string.Empty)
        {
          dataRow.SetColumnError(1, OracleSR.ErrorInvalidImportUsersSpecified);
        }
        else
        {
          dataRow.SetColumnError(1, string.Empty);
        }

        // Filling the entry row appends a fresh blank row, and RefreshData makes the grid show it.
        if (dataRow == this.dataTable.Rows[this.dataTable.Rows.Count - 1])
        {
          this.dataTable.Rows.Add(this.dataTable.NewRow());
          gridView.RefreshData();
        }
      }

      isPageComplete = this.dataTable.Rows.Count > 1 && !this.dataTable.HasErrors;
      UpdateButtons();
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      // The Delete key is consumed here; with no focused row or the entry row focused, nothing is
      // deleted.
      if (e.KeyCode == Keys.Delete)
      {
        e.Handled = true;
        DataRow dataRow = this.gridView.GetDataRow(this.gridView.FocusedRowHandle);
        if (dataRow == null || dataRow == this.dataTable.Rows[this.dataTable.Rows.Count - 1])
        {
          return;
        }

        this.gridView.DeleteRow(this.gridView.FocusedRowHandle);
        isPageComplete = this.dataTable.Rows.Count > 1 && !this.dataTable.HasErrors;
        UpdateButtons();
      }
    }

    private void gridView_Click(object sender, EventArgs e)
    {
      DevExpress.Utils.DXMouseEventArgs me = e as DevExpress.Utils.DXMouseEventArgs;

      // Only mouse clicks commit the current row, which triggers RowUpdated validation.
      if (me != null)
        gridView.UpdateCurrentRow();
    }

    private void gridControl_LostFocus(object sender, System.EventArgs e)
    {
      // Closes the in-place editor when the grid loses focus.
      gridView.HideEditor();
    }

    #endregion
  }
}

/*
 * Lets the user pick an Oracle connection and check the schemas to generate data for, as one
 * wizard page. When the destination connection changes, the connection is copied into the wizard
 * view model, the schema list is dropped, and names are fetched on a background task. The results
 * fill a check grid, and names that were selected before are checked again. OnEnter copies the
 * connection from the view model into the destination control, and OnLeave writes the connection
 * and the checked names back. The Next button follows whether any row is checked, and the grid
 * filter combines the hide-system option with the filter text.
 */
using Devart.SytaTor;
using Devart.SytaTor.Controls;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor.Oracle;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Text;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.DataGeneration.Oracle.Views
{
  public class ConnectionPage : ScalableControl, IWizardPageView<PropertiesWizardPresenter>, IWaitContainer
  {
    /// <summary>
    /// Stays null until the first load and after every connection change; while it is null,
    /// GetSelectedSchemas reads the selection from the view model instead.
    /// </summary>
    private SchemaViewModel[] schemas;
    /// <summary>
    /// Set by BeforeGroupCheckToggled and cleared by GroupCheckToggled, so the per-row CheckChanged
    /// events raised by a header toggle skip UpdateNextButton.
    /// </summary>
    private bool headerCheckToggling;
    private WaitControl waitControl;
    private PropertiesWizardPresenter presenter;
    private IContainer components;
    private DestinationControl destinationControl;
    private CustomGridControl gridControl;
    private CheckColumnGridView gridView;
    private GroupControl groupControl;
    private TableLayoutPanel tableLayoutPanel;
    private CheckEdit chkHideSystemSchemas;
    private SimpleButton btnRefresh;
    private GridColumn gridColumnCheck;
    private GridColumn gridColumnSchemaName;
    private FilterControl filterControl;

    private class SchemaViewModel
    {
      public SchemaViewModel(string schemaName)
      {
        this.SchemaName = schemaName;
        // Compares case-sensitively against the exclusion list; the filter string uses this flag
        // to hide these rows.
        this.IsSystem = ((IEnumerable<string>) Constants.ExcludeSchemaList).Contains<string>(this.SchemaName, (IEqualityComparer<string>) StringComparer.Ordinal);
      }

      public bool Checked { get; set; }

      public string SchemaName { get; private set; }

      public bool IsSystem { get; private set; }
    }

    public PropertiesWizardPresenter Presenter
    {
      get
      {
        return this.presenter;
      }
      set
      {
        this.presenter = value;
      }
    }

    public string HelpKeyword
    {
      get
      {
        return DbHelpKeywords.DataGenerationPropertiesConnectionPage;
      }
    }

    public bool CanContinue
    {
      get
      {
        // Is false until a schema list has loaded, even when the connection is valid.
        if (this.destinationControl.IsValid && this.schemas != null)
          return ((IEnumerable<SchemaViewModel>) this.schemas).Any<SchemaViewModel>((Func<SchemaViewModel, bool>) (s => s.Checked));
        return false;
      }
    }

    public WaitControl WaitControl
    {
      get
      {
        return this.waitControl;
      }
    }

    bool IWaitContainer.Enabled
    {
      get
      {
        return this.Enabled;
      }
      set
      {
        this.Enabled = value;
      }
    }

    public ConnectionPage()
    {
      this.InitializeComponent();
      this.LocalizeComponent();
      // Columns[0] is gridColumnCheck, because InitializeComponent adds it first; changing that
      // column order would attach the check behaviour to the name column.
      this.gridView.AddCheckColumn(this.gridView.Columns[0]);
      this.destinationControl.PropertyChanged += new EventHandler<PropertyChangedEventArgs<DestinationProperty>>(this.DestinationControl_PropertyChanged);
      // The overlay covers the grid while LoadSchemas waits for the names.
      this.waitControl = WaitControl.PlaceStandardWaitControl((Control) this.gridControl, CommonServicesSR.PleaseWait);
    }

    public void OnEnter()
    {
      this.destinationControl.InitializeConnections();
      object property = this.destinationControl.GetProperty(DestinationProperty.Connection);
      PropertiesWizardViewModel viewModel = this.Presenter.Wizard.ViewModel;
      // Fills the control only when it has no connection yet, so a connection the user has already
      // chosen on the page is never overwritten.
      if (property == null && viewModel.DataConnection != null)
      {
        this.destinationControl.SetProperty(DestinationProperty.Connection, (object) viewModel.DataConnection);
        viewModel.ResetModified();
      }
    }

    public void OnLeave()
    {
      PropertiesWizardViewModel viewModel = this.Presenter.Wizard.ViewModel;
      viewModel.DataConnection = (IDataConnection) this.destinationControl.GetProperty(DestinationProperty.Connection);
      // With no list loaded, DatabaseName keeps its earlier value rather than being cleared.
      if (this.schemas == null)
        return;
      List<string> stringList = new List<string>();
      foreach (SchemaViewModel schemaViewModel in this.schemas)
      {
        if (schemaViewModel.Checked)
          stringList.Add(schemaViewModel.SchemaName);
      }
      viewModel.DatabaseName = (DgDatabaseName) stringList.ToArray();
    }

    public void OnReady()
    {
    }

    private async void LoadSchemas()
    {
      string[] result;
      // The task is started before the wait overlay appears; any failure while opening or querying
      // is caught below and becomes an empty list.
      Task<string[]> task = this.GetSchemaNamesAsync();
      this.BeginWaiting();
      try
      {
        result = await task;
      }
      catch (Exception)
      {
        result = new string[0];
      }
      finally
      {
        this.EndWaiting();
      }
      // The page can be closed during the await, so nothing is touched after disposal.
      if (this.Disposing || this.IsDisposed)
        return;
      this.gridControl.BeginUpdate();
      this.gridView.BeginDataUpdate();
      int targetRow = -1;
      // This must be read before schemas is replaced, because it reflects either the old grid
      // checks or the view model's selection.
      string[] currentSchemas = this.GetSelectedSchemas();
      try
      {
        this.gridControl.DataSource = (object) null;
        this.schemas = new SchemaViewModel[result.Length];
        for (int index = 0; index < result.Length; ++index)
        {
          this.schemas[index] = new SchemaViewModel(result[index]);
          // Matching uses the default case-sensitive comparison. For example, with current {"HR"}
          // and result ["SYS", "HR"], row 1 is checked and targetRow becomes 1.
          if (((IEnumerable<string>) currentSchemas).Contains<string>(result[index]))
          {
            if (targetRow == -1)
              targetRow = index;
            this.schemas[index].Checked = true;
            // Unchecks Hide System Schemas so that a checked system schema stays visible.
            if (this.schemas[index].IsSystem)
              this.chkHideSystemSchemas.Checked = false;
          }
        }
        this.gridControl.DataSource = (object) this.schemas;
        // An empty result, including a failed load, disables both Refresh and the hide option.
        this.chkHideSystemSchemas.Enabled = this.btnRefresh.Enabled = this.schemas.Length > 0;
      }
      finally
      {
        this.gridView.EndDataUpdate();
        this.gridControl.EndUpdate();
        if (targetRow != -1)
          this.gridView.FocusedRowHandle = this.gridView.GetRowHandle(targetRow);
        // The Next state is only recomputed when something was preselected, so an empty selection
        // leaves the button as it was.
        if (((IEnumerable<string>) currentSchemas).Count<string>() > 0)
          this.UpdateNextButton();
        // Reapplies the hide and text filter to the newly bound rows.
        this.filterControl.UpdateFilter();
      }
    }

    /// <summary>
    /// Returns the checked grid names once a list exists. Before that, it returns the view model's
    /// DatabaseName. If that is null, it returns the connection's default schema unless that schema
    /// is on the exclusion list, and an empty array when there is no connection.
    /// </summary>
    private string[] GetSelectedSchemas()
    {
      if (this.schemas == null)
      {
        if (this.Presenter.Wizard.ViewModel.DatabaseName == (DgDatabaseName) null)
        {
          if (this.Presenter.Wizard.ViewModel.DataConnection == null)
            return new string[0];
          string database = this.Presenter.Wizard.ViewModel.DataConnection.ConnectionSupport.Database;
          return ((IEnumerable<string>) Constants.ExcludeSchemaList).Contains<string>(database, (IEqualityComparer<string>) StringComparer.Ordinal) ? new string[0] : new string[1]
          {
            database
          };
        }
        return (string[]) this.Presenter.Wizard.ViewModel.DatabaseName;
      }
      List<string> stringList = new List<string>();
      foreach (SchemaViewModel schemaViewModel in this.schemas)
      {
        if (schemaViewModel.Checked)
          stringList.Add(schemaViewModel.SchemaName);
      }
      return stringList.ToArray();
    }

    private Task<string[]> GetSchemaNamesAsync()
    {
      // Runs on the thread pool, where the connection is opened and queried; a null DataConnection
      // fails here and is caught by LoadSchemas.
      return Task.Factory.StartNew<string[]>((Func<string[]>) (() =>
      {
        IDataConnectionSupport connectionSupport = this.Presenter.Wizard.ViewModel.DataConnection.ConnectionSupport;
        connectionSupport.Open();
        return connectionSupport.GetDatabaseNames(true);
      }));
    }

    private void UpdateNextButton()
    {
      this.Presenter.Wizard.SetButtonsState(WizardButtons.Next, ((IEnumerable<SchemaViewModel>) this.schemas).Any<SchemaViewModel>((Func<SchemaViewModel, bool>) (s => s.Checked)));
    }

    private void DestinationControl_PropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
    {
      if (e.PropertyId != DestinationProperty.Connection)
        return;
      this.Presenter.Wizard.ViewModel.DataConnection = (IDataConnection) this.destinationControl.GetProperty(DestinationProperty.Connection);
      // Clearing the list makes the reload take its preselection from the view model rather than
      // from the old connection's grid.
      this.schemas = (SchemaViewModel[]) null;
      this.LoadSchemas();
    }

    private void FilterControl_ApplyFilter(object sender, ApplyFilterEventArgs e)
    {
      this.gridView.ActiveFilterString = this.BuildFilterString();
      FilterControlUtils.ApplyGridFilter((GridView) this.gridView, e, false);
    }

    /// <summary>
    /// Example: with the hide option on and the text o'b, the result is [IsSystem] == false AND
    /// ([SchemaName] Like '%o''b%'). Single quotes are doubled, and no conditions give an empty
    /// string.
    /// </summary>
    private string BuildFilterString()
    {
      StringBuilder stringBuilder = new StringBuilder();
      bool isChecked = this.chkHideSystemSchemas.Checked;
      if (isChecked)
        stringBuilder.Append("[IsSystem] == false");
      string filterText = this.filterControl.FilterText;
      if (!string.IsNullOrEmpty(filterText))
      {
        stringBuilder.AppendFormat(isChecked ? " AND " : string.Empty);
        stringBuilder.AppendFormat("([SchemaName] Like '%{0}%')", (object) filterText.Replace("'", "''"));
      }
      return stringBuilder.ToString();
    }

    private void ChkHideSystemSchemas_CheckedChanged(object sender, EventArgs e)
    {
      this.filterControl.UpdateFilter();
    }

    private void GridView_CheckChanged(object sender, CheckChangedEventArgs e)
    {
      if (this.headerCheckToggling)
        return;
      this.UpdateNextButton();
    }

    private void GridView_HeaderCheckToggled(object sender, GroupCheckToggledEventArgs e)
    {
      // A header toggle checks or unchecks every row, so e.Checked alone decides the Next state.
      this.headerCheckToggling = false;
      this.Presenter.Wizard.SetButtonsState(WizardButtons.Next, e.Checked);
    }

    private void GridView_BeforeHeaderCheckToggle(object sender, GroupCheckToggledEventArgs e)
    {
      this.headerCheckToggling = true;
    }

    private void BtnRefresh_Click(object sender, EventArgs e)
    {
      this.LoadSchemas();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Hide System Schemas starts checked and disabled, and Refresh starts disabled; LoadSchemas
    /// enables both once names arrive.
    /// </summary>
    private void InitializeComponent()
    {
      this.destinationControl = new DestinationControl();
      this.gridControl = new CustomGridControl();
      this.gridView = new CheckColumnGridView();
      this.gridColumnCheck = new GridColumn();
      this.gridColumnSchemaName = new GridColumn();
      this.groupControl = new GroupControl();
      this.tableLayoutPanel = new TableLayoutPanel();
      this.chkHideSystemSchemas = new CheckEdit();
      this.filterControl = new FilterControl();
      this.btnRefresh = new SimpleButton();
      this.gridControl.BeginInit();
      this.gridView.BeginInit();
      this.groupControl.BeginInit();
      this.groupControl.SuspendLayout();
      this.tableLayoutPanel.SuspendLayout();
      this.chkHideSystemSchemas.BeginInit();
      this.chkHideSystemSchemas.Properties.BeginInit();
      this.SuspendLayout();
      this.destinationControl.AutoHeight = true;
      this.destinationControl.Dock = DockStyle.Top;
      this.destinationControl.Font = new Font("Tahoma", 8.25f);
      this.destinationControl.Location = new Point(16, 16);
      this.destinationControl.Margin = new Padding(0);
      this.destinationControl.Name = "destinationControl";
      this.destinationControl.ScaleControls = true;
      this.destinationControl.ShowConnectionButtons = true;
      this.destinationControl.ShowServerVersion = true;
      this.destinationControl.Size = new Size(445, 89);
      this.destinationControl.TabIndex = 0;
      this.destinationControl.UseCustomActiveControlTracking = false;
      this.tableLayoutPanel.SetColumnSpan((Control) this.gridControl, 3);
      this.gridControl.CurrentPageOffset = 0;
      this.gridControl.Dock = DockStyle.Fill;
      this.gridControl.EditImmediatelly = false;
      this.gridControl.Location = new Point(0, 30);
      this.gridControl.MainView = (BaseView) this.gridView;
      this.gridControl.Margin = new Padding(0, 8, 0, 0);
      this.gridControl.Name = "gridControl";
      this.gridControl.PopupMenu = (PopupMenu) null;
      this.gridControl.Size = new Size(425, 142);
      this.gridControl.TabIndex = 2;
      this.gridControl.UseDisabledStatePainter = false;
      this.gridControl.ViewCollection.AddRange(new BaseView[1]
      {
        (BaseView) this.gridView
      });
      this.gridView.AllowEditorNullInput = false;
      this.gridView.AllowReorderingDuringCustomization = false;
      this.gridView.AlwaysShowHint = true;
      this.gridView.BestFitMaxColumnsCount = (ushort) 0;
      this.gridView.Columns.AddRange(new GridColumn[2]
      {
        this.gridColumnCheck,
        this.gridColumnSchemaName
      });
      this.gridView.CustomizationHelpKeyword = "Devart.Shell.VisibleColumns";
      this.gridView.DoubleClickSupressesClick = false;
      this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
      this.gridView.GridControl = (GridControl) this.gridControl;
      this.gridView.KeepSelection = false;
      this.gridView.Name = "gridView";
      this.gridView.OptionsBehavior.AutoPopulateColumns = false;
      this.gridView.OptionsCustomization.AllowColumnMoving = false;
      this.gridView.OptionsCustomization.AllowGroup = false;
      this.gridView.OptionsFind.AllowFindPanel = false;
      this.gridView.OptionsMenu.EnableColumnMenu = false;
      this.gridView.OptionsMenu.EnableFooterMenu = false;
      this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView.OptionsSelection.InvertSelection = true;
      this.gridView.OptionsView.RowAutoHeight = true;
      this.gridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
      this.gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
      this.gridView.OptionsView.ShowGroupPanel = false;
      this.gridView.OptionsView.ShowIndicator = false;
      this.gridView.SimulateMultiCheck = true;
      this.gridView.BorderStyle = BorderStyles.Simple;
      this.gridView.CheckChanged += new EventHandler<CheckChangedEventArgs>(this.GridView_CheckChanged);
      this.gridView.BeforeGroupCheckToggle += new EventHandler<GroupCheckToggledEventArgs>(this.GridView_BeforeHeaderCheckToggle);
      this.gridView.GroupCheckToggled += new EventHandler<GroupCheckToggledEventArgs>(this.GridView_HeaderCheckToggled);
      this.gridColumnCheck.FieldName = "Checked";
      this.gridColumnCheck.Name = "gridColumnCheck";
      this.gridColumnCheck.OptionsColumn.AllowFocus = false;
      this.gridColumnCheck.OptionsColumn.AllowSize = false;
      this.gridColumnCheck.OptionsColumn.FixedWidth = true;
      this.gridColumnCheck.OptionsColumn.ShowCaption = false;
      this.gridColumnCheck.Visible = true;
      this.gridColumnCheck.VisibleIndex = 0;
      this.gridColumnCheck.Width = 40;
      this.gridColumnSchemaName.Caption = "Schema Name";
      this.gridColumnSchemaName.FieldName = "SchemaName";
      this.gridColumnSchemaName.Name = "gridColumnSchemaName";
      this.gridColumnSchemaName.OptionsColumn.AllowEdit = false;
      this.gridColumnSchemaName.Visible = true;
      this.gridColumnSchemaName.VisibleIndex = 1;
      this.gridColumnSchemaName.Width = 383;
      this.groupControl.Controls.Add((Control) this.tableLayoutPanel);
      this.groupControl.Dock = DockStyle.Fill;
      this.groupControl.Location = new Point(16, 105);
      this.groupControl.Margin = new Padding(0);
      this.groupControl.Name = "groupControl";
      this.groupControl.Padding = new Padding(8, 2, 8, 8);
      this.groupControl.Size = new Size(445, 232);
      this.groupControl.TabIndex = 2;
      this.groupControl.Text = "Schemas";
      this.tableLayoutPanel.ColumnCount = 3;
      this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel.Controls.Add((Control) this.chkHideSystemSchemas, 0, 2);
      this.tableLayoutPanel.Controls.Add((Control) this.gridControl, 0, 1);
      this.tableLayoutPanel.Controls.Add((Control) this.filterControl, 0, 0);
      this.tableLayoutPanel.Controls.Add((Control) this.btnRefresh, 2, 2);
      this.tableLayoutPanel.Dock = DockStyle.Fill;
      this.tableLayoutPanel.Location = new Point(10, 23);
      this.tableLayoutPanel.Margin = new Padding(0);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.RowCount = 3;
      this.tableLayoutPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel.Size = new Size(425, 199);
      this.tableLayoutPanel.TabIndex = 3;
      this.chkHideSystemSchemas.Anchor = AnchorStyles.Left;
      this.tableLayoutPanel.SetColumnSpan((Control) this.chkHideSystemSchemas, 2);
      this.chkHideSystemSchemas.Checked = true;
      this.chkHideSystemSchemas.Enabled = false;
      this.chkHideSystemSchemas.Location = new Point(0, 180);
      this.chkHideSystemSchemas.Margin = new Padding(0, 8, 0, 0);
      this.chkHideSystemSchemas.Name = "chkHideSystemSchemas";
      this.chkHideSystemSchemas.Properties.Caption = "Hide S&ystem Schemas";
      this.chkHideSystemSchemas.Size = new Size(200, 19);
      this.chkHideSystemSchemas.TabIndex = 3;
      this.chkHideSystemSchemas.CheckedChanged += new EventHandler(this.ChkHideSystemSchemas_CheckedChanged);
      this.tableLayoutPanel.SetColumnSpan((Control) this.filterControl, 2);
      this.filterControl.Font = new Font("Tahoma", 8.25f);
      this.filterControl.Location = new Point(32, 0);
      this.filterControl.Margin = new Padding(0);
      this.filterControl.Name = "filterControl";
      this.filterControl.ScaleControls = false;
      this.filterControl.ShowCount = true;
      this.filterControl.Size = new Size(187, 22);
      this.filterControl.TabIndex = 1;
      this.filterControl.UseCustomActiveControlTracking = false;
      this.filterControl.ApplyFilter += new EventHandler<ApplyFilterEventArgs>(this.FilterControl_ApplyFilter);
      this.btnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btnRefresh.Enabled = false;
      this.btnRefresh.Margin = new Padding(4, 8, 0, 0);
      this.btnRefresh.Name = "btnRefresh";
      this.btnRefresh.Size = new Size(80, 24);
      this.btnRefresh.TabIndex = 4;
      this.btnRefresh.Text = "&Refresh";
      this.btnRefresh.Click += new EventHandler(this.BtnRefresh_Click);
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control) this.groupControl);
      this.Controls.Add((Control) this.destinationControl);
      this.Margin = new Padding(4);
      this.Name = "ConnectionPage";
      this.Padding = new Padding(16);
      this.Size = new Size(477, 353);
      this.gridControl.EndInit();
      this.gridView.EndInit();
      this.groupControl.EndInit();
      this.groupControl.ResumeLayout(false);
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      this.chkHideSystemSchemas.Properties.EndInit();
      this.chkHideSystemSchemas.EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Runs after InitializeComponent and replaces its literal captions with resource strings.
    /// </summary>
    private void LocalizeComponent()
    {
      this.gridColumnSchemaName.Caption = OracleDataGeneratorRes.ConnectionPage_gridColumnSchemaName_Caption;
      this.groupControl.Text = OracleDataGeneratorRes.ConnectionPage_groupControl_Text;
      this.chkHideSystemSchemas.Properties.Caption = OracleDataGeneratorRes.ConnectionPage_chkHideSystemSchemas_Properties_Caption;
      this.btnRefresh.Text = OracleDataGeneratorRes.ConnectionPage_btnRefresh_Text;
    }
  }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare.Wizards
{
  public abstract class DatabaseComparisonCustomColumnMappingForm : XtraForm
  {
    protected readonly IIocContainer container;
    protected readonly string colInclude = "Include";
    protected readonly string colSource = "Source";
    protected readonly string colTarget = "Target";
    protected readonly DataTable dtColumns = new DataTable();
    protected IComparisonObject comparisonObjectOriginal;
    protected IComparisonObject comparisonObjectTemp;
    protected bool modified;
    protected CustomGridControl gridColumns;
    protected CheckColumnGridView viewColumns;
    protected RepositoryItemImageComboBox repositoryItemSource;
    protected RepositoryItemImageComboBox repositoryItemTarget;
    protected SimpleButton btOk;
    protected SimpleButton btCancel;
    protected SimpleButton btReset;
    protected List<IDbColumn> sourceUnMappedColumns;
    protected List<IDbColumn> targetUnMappedColumns;
    protected Dictionary<DbColumn, string> excludedByOptionsColumnsTemp;

    protected DatabaseComparisonCustomColumnMappingForm(IIocContainer container)
    {
      this.container = container;
    }

    protected abstract bool CustomColumnMapped { get; }

    protected abstract string HelpKeyword { get; }

    public virtual void Initialize(IStorageComparison dataComparison, IComparisonObject comparisonObject)
    {
      comparisonObjectOriginal = comparisonObjectTemp = comparisonObject;
      InitializeComponent();
      FillColumnsGrid();
    }

    protected virtual void InitializeComponent()
    {
      dtColumns.Columns.Add(colInclude, typeof(object));
      dtColumns.Columns.Add(colSource, typeof(object));
      dtColumns.Columns.Add(colTarget, typeof(object));
      dtColumns.Columns.Add("Index", typeof(int));
      repositoryItemSource = new RepositoryItemImageComboBox();
      repositoryItemTarget = new RepositoryItemImageComboBox();
      repositoryItemTarget.EditValueChanged += (s, e) => modified = true;
      dtColumns.ColumnChanged += (s, e) => modified = true;
      viewColumns = new CheckColumnGridView();
      gridColumns = new CustomGridControl { Dock = DockStyle.Fill, MainView = viewColumns, DataSource = dtColumns };
      viewColumns.Columns[colSource].ColumnEdit = repositoryItemSource;
      viewColumns.Columns[colTarget].ColumnEdit = repositoryItemTarget;
      viewColumns.Columns["Index"].Visible = false;
      btOk = new SimpleButton { Text = GlossaryRes.OkButton, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
      btCancel = new SimpleButton { Text = GlossaryRes.CancelButton, DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
      btReset = new SimpleButton { Text = CompareSR.DatabaseComparisonMappingPage_Reset, Dock = DockStyle.Bottom };
      btReset.Click += (s, e) => ResetMapping();
      Controls.Add(gridColumns);
      Controls.Add(btReset);
      Controls.Add(btOk);
      Controls.Add(btCancel);
      AcceptButton = btOk;
      CancelButton = btCancel;
      HelpRequested += (s, e) => ServiceManager.Help.ShowHelpFromF1Keyword(HelpKeyword);
    }

    protected virtual void FillColumnsGrid()
    {
      btReset.Enabled = CustomColumnMapped;
    }

    protected virtual void BeforeClose()
    {
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      BeforeClose();
      base.OnFormClosing(e);
    }

    protected ImageComboBoxItem CreateNoneItem()
    {
      return new ImageComboBoxItem(GlossaryRes.None, GlossaryRes.None, -1);
    }

    protected ImageComboBoxItem CreateColumnItem(DbColumn source, DbColumn target, bool isSource)
    {
      DbColumn column = isSource ? source : target;
      return new ImageComboBoxItem(column.Name, column, -1);
    }

    protected virtual bool IsColumnsCompatible(DbColumn source, DbColumn target)
    {
      return source != null && target != null && string.Equals(source.DataType.Name, target.DataType.Name, StringComparison.OrdinalIgnoreCase);
    }

    protected int GetCompatibilityImage(DbColumn source, DbColumn target)
    {
      return IsColumnsCompatible(source, target) ? 70 : 71;
    }

    protected virtual void UpdateDetails(DbColumn source, DbColumn target)
    {
      btReset.Enabled = true;
    }

    protected void ResetMapping()
    {
      IDbTable target = (IDbTable)comparisonObjectTemp.Target;
      foreach (DataRow row in dtColumns.Rows)
      {
        DbColumn source = (DbColumn)row[colSource];
        object column = GlossaryRes.None;
        foreach (DbColumn targetColumn in target.Columns)
        {
          if (string.Equals(targetColumn.Name, source.Name, StringComparison.OrdinalIgnoreCase))
            column = targetColumn;
        }
        row[colTarget] = column;
      }
      btReset.Enabled = false;
    }
  }
}

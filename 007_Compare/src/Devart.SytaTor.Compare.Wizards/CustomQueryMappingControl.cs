using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare.Wizards
{
  public class CustomQueryMappingControl : UserControl
  {
    private readonly LabelControl lbSource = new LabelControl { Dock = DockStyle.Top };
    private readonly LabelControl lbTarget = new LabelControl { Dock = DockStyle.Top };

    public CheckEdit chkUseSameQuery = new CheckEdit { Dock = DockStyle.Bottom };
    public Panel pnSourceSelector = new Panel { Dock = DockStyle.Top, Height = 24 };
    public Panel pnTargetSelector = new Panel { Dock = DockStyle.Top, Height = 24 };
    public CheckEdit rbSourceDataObject = new CheckEdit { Dock = DockStyle.Left, Checked = true };
    public CheckEdit rbSourceQuery = new CheckEdit { Dock = DockStyle.Left };
    public CheckEdit rbTargetDataObject = new CheckEdit { Dock = DockStyle.Left, Checked = true };
    public CheckEdit rbTargetQuery = new CheckEdit { Dock = DockStyle.Left };

    public CustomQueryMappingControl(IIocContainer container, IStorageComparison comparison, IComparisonObject selectedComparisonObject, bool sourceToTarget)
    {
      SourceDataObjectsView = new DataObjectsView(comparison, true) { Dock = DockStyle.Fill };
      TargetDataObjectsView = new DataObjectsView(comparison, false) { Dock = DockStyle.Fill };
      SourceQueryEdit = new QueryEdit { Dock = DockStyle.Fill, Visible = false };
      TargetQueryEdit = new QueryEdit { Dock = DockStyle.Fill, Visible = false };
      pnSourceSelector.Controls.AddRange(new Control[] { rbSourceQuery, rbSourceDataObject });
      pnTargetSelector.Controls.AddRange(new Control[] { rbTargetQuery, rbTargetDataObject });
      rbSourceQuery.CheckedChanged += (s, e) => rbSourceDataObject.Checked = !rbSourceQuery.Checked;
      rbTargetQuery.CheckedChanged += (s, e) => rbTargetDataObject.Checked = !rbTargetQuery.Checked;
      Panel source = new Panel { Dock = DockStyle.Left, Width = 290 };
      source.Controls.AddRange(new Control[] { SourceDataObjectsView, SourceQueryEdit, pnSourceSelector, lbSource });
      Panel target = new Panel { Dock = DockStyle.Fill };
      target.Controls.AddRange(new Control[] { TargetDataObjectsView, TargetQueryEdit, pnTargetSelector, lbTarget });
      Controls.AddRange(new Control[] { target, source, chkUseSameQuery });
    }

    public DataObjectsView SourceDataObjectsView { get; private set; }

    public DataObjectsView TargetDataObjectsView { get; private set; }

    public QueryEdit SourceQueryEdit { get; private set; }

    public QueryEdit TargetQueryEdit { get; private set; }

    public bool MappedObjectsHiddingEnabled { get; set; }

    public bool IsSourceQuery
    {
      get { return rbSourceQuery.Checked; }
      set { rbSourceQuery.Checked = value; }
    }

    public bool IsTargetQuery
    {
      get { return rbTargetQuery.Checked; }
      set { rbTargetQuery.Checked = value; }
    }

    public bool UseSameQuery
    {
      get { return chkUseSameQuery.Checked; }
      set { chkUseSameQuery.Checked = value; }
    }

    public string SourceCaption
    {
      get { return lbSource.Text; }
      set { lbSource.Text = value; }
    }

    public string TargetCaption
    {
      get { return lbTarget.Text; }
      set { lbTarget.Text = value; }
    }

    public class DataObjectsView : ListBox
    {
      private readonly IStorageComparison comparison;
      private readonly bool isSource;

      public DataObjectsView(IStorageComparison comparison, bool isSource)
      {
        this.comparison = comparison;
        this.isSource = isSource;
        DisplayMember = "Name";
      }

      public event EventHandler SelectionChanged;

      public bool ShowUnmappedOnly { get; set; }

      public IDbTable SelectedObject
      {
        get { return SelectedItem as IDbTable; }
        set { SelectedItem = value; }
      }

      public void Initialize(IDbTable selected)
      {
        UpdateMapped();
        if (selected != null && !Items.Contains(selected))
          Items.Insert(0, selected);
        SelectedObject = selected;
      }

      public void UpdateMapped()
      {
        IMetadataProvider provider = isSource ? ((IStorageRoutine)comparison).SourceProvider : ((IStorageRoutine)comparison).TargetProvider;
        IEnumerable<IDbObject> objects = ShowUnmappedOnly || !(provider is DatabaseMetadataProvider)
          ? (isSource ? comparison.Mapper.SourceUnmappedObjects : comparison.Mapper.TargetUnmappedObjects)
          : ((DatabaseMetadataProvider)provider).Tables.Cast<IDbObject>();
        Items.Clear();
        foreach (IDbObject dbObject in objects.OfType<IDbTable>())
          Items.Add(dbObject);
      }

      protected override void OnSelectedIndexChanged(EventArgs e)
      {
        base.OnSelectedIndexChanged(e);
        SelectionChanged?.Invoke(this, e);
      }
    }

    public class QueryEdit : UserControl
    {
      private readonly TextEdit nameEdit = new TextEdit { Dock = DockStyle.Top };
      private readonly QueryTextBox queryText = new QueryTextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = System.Windows.Forms.ScrollBars.Both };
      private readonly BarManager barManager = new BarManager();

      public QueryEdit()
      {
        Controls.Add(queryText);
        Controls.Add(nameEdit);
        BarButtonItem validate = new BarButtonItem { Caption = CompareRes.CustomQueriesMappingForm_btValidate_Text, Manager = barManager };
        Bar bar = new Bar(barManager) { DockStyle = BarDockStyle.Top };
        bar.LinksPersistInfo.Add(new LinkPersistInfo(validate));
        barManager.Form = this;
        validate.ItemClick += (s, e) => Validate?.Invoke(barManager, e);
        queryText.TextChanged += (s, e) => QueryChanged?.Invoke(this, e);
        nameEdit.TextChanged += (s, e) => QueryChanged?.Invoke(this, e);
      }

      public event EventHandler QueryChanged;

      public event ItemClickEventHandler Validate;

      public ITextEditor QueryControl
      {
        get { return queryText; }
      }

      public string QueryName
      {
        get { return nameEdit.Text; }
        set { nameEdit.Text = value; }
      }

      public string QueryScript
      {
        get { return queryText.Text; }
        set { queryText.Text = value; }
      }

      public IDbTable Query
      {
        get { return string.IsNullOrEmpty(QueryScript) ? null : new DbCustomQuery { Name = string.IsNullOrEmpty(QueryName) ? "Query" : QueryName, SourceText = QueryScript }; }
      }

      public void Clear()
      {
        QueryName = string.Empty;
        QueryScript = string.Empty;
      }

      public void SetEditorEnable(bool enabled)
      {
        queryText.ReadOnly = !enabled;
        nameEdit.Enabled = enabled;
      }

      private class QueryTextBox : TextBox, ITextEditor
      {
        public Point CaretPosition
        {
          get
          {
            int line = GetLineFromCharIndex(SelectionStart);
            return new Point(SelectionStart - GetFirstCharIndexFromLine(line), line);
          }
          set { SelectionStart = GetFirstCharIndexFromLine(value.Y) + value.X; }
        }

        public int LinesCount
        {
          get { return Lines.Length; }
        }

        public int GetLineLength(int line)
        {
          return Lines[line].Length;
        }

        public void SetScrollPosition(bool vertical, int position)
        {
          SelectionStart = vertical ? GetFirstCharIndexFromLine(Math.Min(position, Math.Max(LinesCount - 1, 0))) : position;
          ScrollToCaret();
        }
      }
    }
  }
}

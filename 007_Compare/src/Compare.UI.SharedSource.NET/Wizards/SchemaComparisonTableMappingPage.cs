/*
 * Wizard page that lists paired source and target tables in a grid, one row per
 * SchemaComparisonObject. FillNewRow copies each object into the row with flags for validity,
 * automatic mapping, full column mapping and cached inclusion, and UpdateValidity recomputes these
 * flags for the focused row after a change. Loading and saving of state go through a controller
 * resolved from the wizard's container in InitializeComponent, so that method must run before
 * LoadStateInternal, SaveState or Unsubscribe. PaintCell draws the object name cell as a source
 * name, optionally followed by "with" and the target, highlighting any filter text. The columns
 * cell opens column mapping on button click or double click, and it shows in bold when not every
 * source column is mapped.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.SytaTor;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using System.Drawing.Drawing2D;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.UI;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using Devart.Shell.UI;
using Devart.Shell.Integration;
using CompareRes = Devart.SytaTor.CompareRes;
using CompareSR = Devart.SytaTor.CompareSR;

namespace Devart.SytaTor.Compare.Wizards
{
  public class SchemaComparisonTableMappingPage : DatabaseComparisonMappingPage
  {
    public const string ColumnComparisonObject = "ColumnComparisonObject";

    /// <summary>
    /// Gap in pixels between the icon, the names and the "with" word in PaintCell's layout.
    /// </summary>
    static int indent = 4;
    /// <summary>
    /// Shared options that build names without the schema prefix, used when full names are not
    /// being shown.
    /// </summary>
    static SchemaSynchronizationOptionGroup showFullNameOptions = new SchemaSynchronizationOptionGroup {UseSchemaNamePrefix = false };
    SchemaComparisonTableMappingPageController schemaComparisonTableMappingPageController;
    DataColumn comparisonObject;
    SchemaComparisonRepositoryItemColumnsEdit repositoryItemColumns;

    protected override string ObjectsNotFoundLabelText => CompareRes.SchemaComparisonTableMappingPage_lbLoading_Text;
    protected override string ManualMapLabelText => CompareSR.SchemaComparisonYouCanMapManually;

    public SchemaComparisonTableMappingPage(IWizard wizard) : base(wizard)
    {
      // Registering the item in Components ties its lifetime to the page's component container.
      this.Components.Add(repositoryItemColumns);

      biFilter.Visibility = BarItemVisibility.Always;
      // Publishes this page on the wizard under the "PageComparisonMapping" property so other
      // wizard code can reach it.
      Wizard.SetProperty("PageComparisonMapping", this);
    }

    protected override void InitializePopupMenu()
    {
      base.InitializePopupMenu();

      popupMenu.AddItems(miEditObjectsMapping, miEdit, miUnmap, miUnMapAllButThis, miRefresh);


      // BeginGroup puts a separator before Unmap and before Refresh. The first link of each item
      // is the one just added to popupMenu above.
      miUnmap.Links[0].BeginGroup = true;
      miRefresh.Links[0].BeginGroup = true;
    }

    /// <summary>
    /// Works on the focused row rather than searching for compareObject, so it must be called while
    /// that object's row has focus. A row is valid only when its state is neither Unknown nor
    /// Identical. UpdateFilter then re-checks whether the row still passes the active filter.
    /// </summary>
    public override void UpdateValidity(IComparisonObject compareObject)
    {
      base.UpdateValidity(compareObject);

      int rowHandle = gridView.FocusedRowHandle;
      var dataRow = gridView.GetDataRow(rowHandle);
      var compare = (SchemaComparisonObject)compareObject;

      dataRow[ColumnFullyMapped] = ColumnsMapped(compare);
      dataRow[ColumnValid] = compare.State != ComparisonState.Unknown && compare.State != ComparisonState.Identical;
      gridView.RefreshRow(rowHandle);

      UpdateButtons();
      UpdateFilter();
    }

    /// <summary>
    /// Ignores the row and returns the invalidOnly flag unchanged.
    /// </summary>
    protected override bool Validity(System.Data.DataRow dataRow, bool invalidOnly)
    {
      return invalidOnly;
    }

    /// <summary>
    /// Finds the first row whose object has the same Name and ObjectType. Only that row ends up
    /// selected, focused on the name column and scrolled to the top. If no row matches, focus and
    /// selection stay unchanged.
    /// </summary>
    protected override void SelectObject(IComparisonObject comparisonObject)
    {

      var so = comparisonObject as SchemaComparisonObject;
      if (comparisonObject == null)
        return;

      int row = -1;
      GridColumn c = gridView.Columns[ColumnColumns];
      for (int i = 0; i < gridView.RowCount; i++)
      {
        var obj = gridView.GetRowCellValue(i, c) as SchemaComparisonObject;
        if (obj != null && obj.Name == so.Name && obj.ObjectType == so.ObjectType)
        {
          row = i;
          break;
        }
      }
      if (row < 0)
        return;

      gridView.ClearSelection();
      gridView.FocusedColumn = gridView.Columns[ColumnObjectName];
      gridView.FocusedRowHandle = row;
      gridView.SelectRow(row);
      this.gridView.TopRowIndex = this.gridView.GetVisibleIndex(row);
    }

    SchemaComparisonObject GetСomparison(DataRow dr)
    {
      return (SchemaComparisonObject)dr[SchemaComparisonTableMappingPage.ColumnComparisonObject];
    }

    protected override void LoadStateInternal(bool reload)
    {
      Tracer.WriteInfoLine("MappingPage: Load state, reload = {0}.", reload);
      base.LoadStateInternal(reload);
      schemaComparisonTableMappingPageController.Load(reload);
    }

    public override void SaveState()
    {
      schemaComparisonTableMappingPageController.SaveState();
      base.SaveState();
    }

    /// <summary>
    /// The columns field holds the object itself, so the columns editor and SelectObject can reach
    /// it from the row. AutoMapped is the inverse of CustomMapped. CachedInclude records
    /// IncludeInComparison as it was when the row was filled.
    /// </summary>
    protected override void FillNewRow(System.Data.DataRow newRow, IComparisonObject сompareObject)
    {
      base.FillNewRow(newRow, сompareObject);

      var co = сompareObject as SchemaComparisonObject;
      newRow[ColumnObjectName] = co.Name;
      newRow[ColumnColumns] = сompareObject;
      newRow[ColumnValid] = co.State != ComparisonState.Identical && co.State != ComparisonState.Unknown;
      newRow[ColumnAutoMapped] = !co.CustomMapped;
      newRow[ColumnFullyMapped] = ColumnsMapped(co);
      newRow[ColumnCachedInclude] = co.IncludeInComparison;
    }

    /// <summary>
    /// Counts the source table's columns that are the Source of some mapped sub-object, each
    /// counted at most once. For example, a source with 3 columns of which 2 are mapped gives 2,
    /// which is not 3, so the result is false. Null MappedSubObjects gives false, while an empty
    /// list with zero columns gives true.
    /// </summary>
    bool ColumnsMapped(SchemaComparisonObject compare)
    {
      int mapped = 0;
      if (compare.MappedSubObjects == null)
        return false;
      foreach (var col in ((IDbTable)compare.Source).Columns)
      {
        foreach (var item in compare.MappedSubObjects)
        {
          if (((SchemaComparisonObject) item).Source == (IDbColumn) col)
          {
            mapped++;
            break;
          }
        }
      }
      return ((IDbTable)compare.Source).Columns.Count == mapped;
    }

    /// <summary>
    /// Hides the include and object columns. The columns cell gets the button editor and is
    /// read-only, so its value cannot be edited in place.
    /// </summary>
    protected override void InitializeGrid()
    {
      base.InitializeGrid();
      gridView.Columns[ColumnColumns].ColumnEdit = repositoryItemColumns;
      gridView.Columns[ColumnInclude].Visible = false;
      gridView.Columns[ColumnComparisonObject].Visible = false;
      repositoryItemColumns.ReadOnly = true;
    }

    /// <summary>
    /// Resolves and initialises the controller before anything else uses it. It adds the hidden
    /// column that holds each row's IComparisonObject and creates the columns editor with both its
    /// button click and double click leading to OnMapColumns. It also hooks custom cell drawing.
    /// InitializeStrings assigns lbLoading.Text again from resources.
    /// </summary>
    protected override void InitializeComponent()
    {
      base.InitializeComponent();
      schemaComparisonTableMappingPageController = ((SchemaComparisonWizard)Wizard).Container.Resolve<SchemaComparisonTableMappingPageController>();
      schemaComparisonTableMappingPageController.Initialize((SytaTorWizard)Wizard, this, ((SchemaComparisonWizard)Wizard).SchemaComparison, ServiceManager.Messages);

      comparisonObject = new System.Data.DataColumn();
      this.repositoryItemColumns = new SchemaComparisonRepositoryItemColumnsEdit();

      this.gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(gridView_CustomDrawCell);

      comparisonObject.DataType = typeof(IComparisonObject);
      comparisonObject.ColumnName = ColumnComparisonObject;
      dataTable.Columns.Add(comparisonObject);

      // 
      // repositoryItemColumns
      // 
      this.repositoryItemColumns.Name = "repositoryItemColumns";
      this.repositoryItemColumns.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemColumns_ButtonClick);
      this.repositoryItemColumns.DoubleClick += new EventHandler(repositoryItemColumns_DoubleClick);


      biFilterIncluded.Visibility = BarItemVisibility.Always;
      biFilterExcluded.Visibility = BarItemVisibility.Always;


      lbLoading.Text = "Could not find any pair of tables matching mapping criteria.";
    }

    protected override void InitializeStrings()
    {
      base.InitializeStrings();
      lbLoading.Text =   CompareRes.SchemaComparisonTableMappingPage_lbLoading_Text;
    }

    /// <summary>
    /// Paints the whole cell itself and sets Handled so the grid skips its default drawing. Trace
    /// with no custom mapping and sourceIsLeft true: when source and target types match, only
    /// compare.Name is drawn. When the types differ, the source full name is drawn, then a gray
    /// "with" (the cell's fore colour when focused), then the target icon and name. When
    /// sourceIsLeft is false and both names are equal, only the name is drawn.
    /// </summary>
    static void PaintCell(SchemaComparisonObject compare, RowCellCustomDrawEventArgs e, bool sourceIsLeft)
    {
      var rowFocused = (e.RowHandle == e.Column.View.FocusedRowHandle && e.Column == e.Column.View.FocusedColumn);
      // Text between the first pair of '%' in the active filter is highlighted in both names.
      var entrance = GetFilterText(e.Column.View.ActiveFilterString);

      var bounds = e.Bounds;
      e.Appearance.DrawBackground(e.Cache, bounds);

      if (rowFocused)
      {
        var rect = e.Bounds;
        rect.Inflate(0, 1);
        e.Cache.Paint.DrawFocusRectangle(e.Graphics, rect, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
      }

      string source = GetObjectFullName(compare, true, sourceIsLeft);
      string target = GetObjectFullName(compare, false, sourceIsLeft);

      var image = ServiceManager.Images.GetImage(SytaTorUtils.GetImageByType(compare.Source.ObjectType), SkinColors.Gray);

      var entityName = compare.CustomMapped || !sourceIsLeft ? source : compare.Name;
      var sourcePaint = compare.CustomMapped;
      var sameAsSourceIfReversed = GetSameAsSourceIfReversed(compare);
      if (!sourcePaint && !sameAsSourceIfReversed)
      {
        entityName = source;
        sourcePaint = true;
      }
      if (!sourceIsLeft && string.Equals(source, target))
      {
        sourcePaint = false;
      }
      // Centres the icon vertically in the cell bounds, 2 pixels in from the left edge.
      e.Graphics.DrawImage(image, bounds.Left + 2, bounds.Top + Math.Abs(bounds.Bottom - bounds.Top - image.Height) / 2);

      // Name area starts after the icon and one indent, and is narrower by the icon and two
      // indents.
      var rectName = new Rectangle(bounds.Left + image.Width + indent, bounds.Top, bounds.Width - image.Width - indent * 2, bounds.Height);
      var format = new StringFormat
      {
        Alignment = StringAlignment.Near,
        LineAlignment = StringAlignment.Center,
        Trimming = StringTrimming.EllipsisCharacter,
        FormatFlags = StringFormatFlags.NoWrap
      };
      var nameTextSize = e.Cache.CalcTextSize(entityName, e.Appearance.Font, format, e.Bounds.Width);

      // Clipped to the measured text width so "with" follows the name directly. maxRight and width
      // record the space used before the 2-pixel shift below.
      var sourceNameRect = new Rectangle(rectName.Left, rectName.Top, Math.Min(nameTextSize.ToSize().Width, rectName.Width), rectName.Height);
      int maxRight = sourceNameRect.Right;
      int width = sourceNameRect.Width;
      sourceNameRect.X += 2;

      if (!string.IsNullOrEmpty(entrance))
        FilterControlUtils.DrawColorEntrances(entityName, entrance, e, sourceNameRect, format, true, false, true);
      else
        e.Appearance.DrawString(e.Cache, entityName, sourceNameRect, format);

      if (sourcePaint)
      {
        var word = CompareSR.With;
        var withWordTextSize = e.Cache.CalcTextSize(word, e.Appearance.Font, format, e.Bounds.Width);

        var withWordNameRect = new Rectangle(rectName.Left + sourceNameRect.Width + indent, rectName.Top, Math.Min(rectName.Width - sourceNameRect.Width, withWordTextSize.ToSize().Width), rectName.Height );

        maxRight = withWordNameRect.Right;
        width += withWordNameRect.Width;

        var foreColor = SystemColors.GrayText;
        var cellInfo = e.Cell as GridCellInfo;
        if (cellInfo != null && cellInfo.State.HasFlag(GridRowCellState.Focused))
          foreColor = e.Appearance.ForeColor;
        e.Appearance.DrawString(e.Cache, word, withWordNameRect, e.Cache.GetSolidBrush(foreColor), format);

        // The target is drawn only if at least one icon's width remains after "with"; otherwise it
        // is left out entirely.
        if (maxRight + image.Width < rectName.Right)
        {
          var targetImage = ServiceManager.Images.GetImage(SytaTorUtils.GetImageByType(compare.Target.ObjectType), SkinColors.Gray);
          e.Graphics.DrawImage(targetImage, maxRight + indent, sourceNameRect.Top + Math.Abs(sourceNameRect.Bottom - sourceNameRect.Top - image.Height) / 2);

          // Target width is what remains of the name area after the icon, two indents and the
          // space already used by the name and "with".
          var targetNameRect = new Rectangle(maxRight + targetImage.Width + indent * 2, sourceNameRect.Top, rectName.Width - image.Width - indent * 2 - width, sourceNameRect.Height);
          targetNameRect.X += 2;

          if (!string.IsNullOrEmpty(entrance))
            FilterControlUtils.DrawColorEntrances(target, entrance, e, targetNameRect, format, true, false, true);
          else
            e.Appearance.DrawString(e.Cache, target, targetNameRect, format);
        }
      }

      e.Handled = true;
      return;
    }

    /// <summary>
    /// Example: a filter containing '%abc%' gives "abc". A string with no '%' gives an empty
    /// string, and an unclosed '%' gives the rest of the string.
    /// </summary>
    static string GetFilterText(string filterString)
    {
      int position = filterString.IndexOf('%');
      if (position < 0)
        return string.Empty;

      var text = new StringBuilder();
      while (++position < filterString.Length && filterString[position] != '%')
        text.Append(filterString[position]);
      return text.ToString();
    }

    /// <summary>
    /// PaintCell passes its sourceIsLeft flag as viewObjectsFullName. True uses the object's own
    /// full-name methods; false builds the name with showFullNameOptions, without the schema
    /// prefix.
    /// </summary>
    static string GetObjectFullName(SchemaComparisonObject comparison, bool isSource, bool viewObjectsFullName)
    {
      if (isSource)
      {
        if (viewObjectsFullName)
          return comparison.GetSourceObjectFullName(GetFullNamePurpose.DisplayName);
        return comparison.GetObjectFullName(GetFullNamePurpose.DisplayName, comparison.Source, showFullNameOptions, null);
      }
      else
      {
        if (viewObjectsFullName)
          return comparison.GetTargetObjectFullName(GetFullNamePurpose.DisplayName);
        return comparison.GetObjectFullName(GetFullNamePurpose.DisplayName, comparison.Target, showFullNameOptions, null);
      }
    }
    /// <summary>
    /// False when source and target are of different object types, which makes PaintCell show both
    /// names.
    /// </summary>
    static bool GetSameAsSourceIfReversed(SchemaComparisonObject comparison)
    {
      return comparison.Source.ObjectType == comparison.Target.ObjectType;
    }

    /// <summary>
    /// Skips rows that are not data rows. The columns cell only gets a bold font when the row is
    /// not fully mapped. The name cell is painted from the object stored in the include field.
    /// </summary>
    void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
      if (!gridView.IsDataRow(e.RowHandle))
        return;
      if (e.Column.FieldName == ColumnColumns)
      {
        if (!(bool)gridView.GetDataRow(e.RowHandle)[ColumnFullyMapped])
        {
          e.Appearance.Font = VisualStyleConstants.FontUIBold;
          e.Appearance.Options.UseFont = true;
        }
      }
      else if (e.Column.FieldName == ColumnObjectName)
        PaintCell((SchemaComparisonObject)gridView.GetDataRow(e.RowHandle)[ColumnInclude], e, ViewObjectsFullName);
    }

    void repositoryItemColumns_DoubleClick(object sender, EventArgs e)
    {
      OnMapColumns();
    }

    void repositoryItemColumns_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      OnMapColumns();
    }

    void repositoryItemCheckEdit1_MouseDown(object sender, EventArgs e)
    {
      // Commits the active in-place editor's pending value to the grid's data.
      this.gridView.PostEditor();
    }

    public void Unsubscribe ()
    {
      // Passes false to the controller's SubscribeComparer.
      schemaComparisonTableMappingPageController.SubscribeComparer(false);
    }

  }
}

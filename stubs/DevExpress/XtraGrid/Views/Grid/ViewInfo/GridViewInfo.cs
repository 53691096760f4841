// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo (DevExpress is not served): the layout of a grid view taken from its grid control, best column widths measured from captions and cell texts, cell editor infos.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  public partial class GridViewInfo : BaseViewInfo
  {
    private readonly GridViewAppearances paintAppearance = new GridViewAppearances();
    private readonly GridViewRects viewRects;
    private readonly GridRowInfoCollection rowsInfo = new GridRowInfoCollection();
    private readonly GridGroupPanelInfo groupPanel = new GridGroupPanelInfo();
    private readonly GraphicsInfo gInfo = new GraphicsInfo();

    public GridViewInfo(GridView gridView) : base(gridView)
    {
      viewRects = new GridViewRects(this);
    }

    public new GridView View
    {
      get { return (GridView) base.View; }
    }

    public GridViewAppearances PaintAppearance
    {
      get { return paintAppearance; }
    }

    public GridViewRects ViewRects
    {
      get { return viewRects; }
    }

    public GridRowInfoCollection RowsInfo
    {
      get { return rowsInfo; }
    }

    public GridGroupPanelInfo GroupPanel
    {
      get { return groupPanel; }
    }

    public GraphicsInfo GInfo
    {
      get { return gInfo; }
    }

    public int ColumnRowHeight
    {
      get { return View.GridControl != null ? View.GridControl.ColumnHeadersHeight : 0; }
    }

    public Rectangle FindPanelBounds
    {
      get { return Rectangle.Empty; }
    }

    public bool InBestFit { get; private set; }

    public void Calc(Graphics g, Rectangle bounds)
    {
    }

    public Size CalcDetailRowSize(int rowHandle)
    {
      return ClientBounds.Size;
    }

    public void RecalcColumnWidthes()
    {
      View.LayoutChanged();
    }

    public virtual int CalcColumnBestWidth(GridColumn column)
    {
      InBestFit = true;
      try
      {
        Font font = paintAppearance.Row.Font ?? Control.DefaultFont;
        int width = TextRenderer.MeasureText(column.Caption ?? string.Empty, font).Width + 24;
        int count = View.BestFitMaxRowCount > 0 ? Math.Min(View.BestFitMaxRowCount, View.RowCount) : View.RowCount;
        for (int rowHandle = 0; rowHandle < count; rowHandle++)
          width = Math.Max(width, TextRenderer.MeasureText(View.GetRowCellDisplayText(rowHandle, column) ?? string.Empty, font).Width + 12);
        return width;
      }
      finally
      {
        InBestFit = false;
      }
    }

    public void CreateCellEditViewInfo(GridCellInfo cell, bool update)
    {
      GridColumn column = cell.ColumnInfo != null ? cell.ColumnInfo.Column : null;
      RepositoryItem item = column != null ? column.ColumnEdit : null;
      Type type = column != null ? column.ColumnType : typeof(object);
      BaseEditViewInfo info;
      if (item is RepositoryItemCheckEdit || type == typeof(bool) || type == typeof(bool?))
        info = new CheckEditViewInfo(item);
      else if (item is RepositoryItemButtonEdit)
        info = new ButtonEditViewInfo(item);
      else
        info = new TextEditViewInfo(item ?? new RepositoryItemTextEdit());
      if (column != null && cell.RowInfo != null && View.IsValidRowHandle(cell.RowInfo.RowHandle))
        info.EditValue = View.GetRowCellValue(cell.RowInfo.RowHandle, column);
      if (column != null)
        info.PaintAppearance.HAlignment = column.AppearanceCell.HAlignment;
      cell.ViewInfo = info;
    }

    public void CalcRowCellDrawInfoCore(GridDataRowInfo rowInfo, GridColumnInfoArgs columnInfo, GridCellInfo cell, GridColumnInfoArgs nextColumn, bool calcEditInfo, object nextRow, bool allowCache, Rectangle cellBounds)
    {
      cell.Bounds = cellBounds;
      cell.CellValueRect = Rectangle.Inflate(cellBounds, -2, -1);
    }
  }

  public class GridViewRects
  {
    private readonly GridViewInfo owner;

    public GridViewRects(GridViewInfo owner)
    {
      this.owner = owner;
    }

    public Rectangle Bounds
    {
      get { return owner.ClientBounds; }
    }

    public Rectangle Client
    {
      get { return owner.ClientBounds; }
    }

    public int ColumnPanelWidth
    {
      get { return owner.ClientBounds.Width; }
    }

    public Rectangle Rows
    {
      get { return new Rectangle(owner.ClientBounds.X, owner.ClientBounds.Y + owner.ColumnRowHeight, owner.ClientBounds.Width, Math.Max(0, owner.ClientBounds.Height - owner.ColumnRowHeight)); }
    }
  }

  public class GraphicsInfo
  {
    private Graphics graphics;
    private bool owned;

    public Graphics Graphics
    {
      get { return graphics; }
    }

    public void AddGraphics(Graphics g)
    {
      owned = g == null;
      graphics = g ?? Graphics.FromHwnd(IntPtr.Zero);
    }

    public void ReleaseGraphics()
    {
      if (owned && graphics != null)
        graphics.Dispose();
      graphics = null;
    }
  }

  public class GridRowInfoCollection : List<GridRowInfo>
  {
    public GridRowInfo GetInfoByHandle(int rowHandle)
    {
      return Find(r => r.RowHandle == rowHandle);
    }
  }

  public class GridGroupPanelInfo
  {
    private readonly List<GroupPanelRow> rows = new List<GroupPanelRow>();

    public List<GroupPanelRow> Rows
    {
      get { return rows; }
    }
  }

  public class GroupPanelRow
  {
    public Rectangle Bounds { get; set; }
  }
}

// Stand-in for DevExpress.XtraGrid.Columns.GridColumnCollection (DevExpress is not served): the columns of a view, by index, field name or name.
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
  public class GridColumnCollection : Collection<GridColumn>
  {
    private readonly ColumnView view;

    public GridColumnCollection(ColumnView view)
    {
      this.view = view;
    }

    public ColumnView View
    {
      get { return view; }
    }

    public void AddRange(GridColumn[] columns)
    {
      foreach (GridColumn column in columns)
        Add(column);
    }

    public GridColumn this[string fieldName]
    {
      get
      {
        foreach (GridColumn column in this)
        {
          if (column.FieldName == fieldName)
            return column;
        }
        foreach (GridColumn column in this)
        {
          if (column.Name == fieldName)
            return column;
        }
        return null;
      }
    }

    public GridColumn AddField(string fieldName)
    {
      var column = new GridColumn { FieldName = fieldName, Name = "col" + fieldName };
      Add(column);
      column.Visible = true;
      return column;
    }

    public GridColumn ColumnByFieldName(string fieldName)
    {
      return this[fieldName];
    }

    protected override void InsertItem(int index, GridColumn item)
    {
      item.View = view;
      base.InsertItem(index, item);
      view.OnColumnsChanged();
    }

    protected override void RemoveItem(int index)
    {
      GridColumn item = this[index];
      base.RemoveItem(index);
      item.View = null;
      view.OnColumnsChanged();
    }

    protected override void ClearItems()
    {
      foreach (GridColumn item in this)
        item.View = null;
      base.ClearItems();
      view.OnColumnsChanged();
    }
  }
}

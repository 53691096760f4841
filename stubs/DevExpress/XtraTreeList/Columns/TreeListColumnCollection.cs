// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumnCollection (DevExpress is not served): the columns of a tree list.
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.Columns
{
  public class TreeListColumnCollection : Collection<TreeListColumn>
  {
    public TreeListColumn AddField(string fieldName)
    {
      var column = new TreeListColumn { FieldName = fieldName, VisibleIndex = Count };
      Add(column);
      return column;
    }
  }
}

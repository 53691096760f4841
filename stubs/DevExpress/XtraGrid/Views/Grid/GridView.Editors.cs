// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): the view's name and border, the in-place editor events, and columns made from a data source.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    public event CancelEventHandler ShowingEditor;

    public event BaseContainerValidateEditorEventHandler ValidatingEditor;

    public string Name { get; set; } = string.Empty;

    public BorderStyles BorderStyle { get; set; }

    public void PopulateColumns(object dataSource)
    {
      BeginUpdate();
      try
      {
        Columns.Clear();
        foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(dataSource))
        {
          if (property.IsBrowsable)
            Columns.AddField(property.Name).Caption = property.DisplayName;
        }
      }
      finally
      {
        EndUpdate();
      }
    }
  }
}

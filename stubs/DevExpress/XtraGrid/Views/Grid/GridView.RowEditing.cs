// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): hint and navigation options, key and click events, row deletion and the editor's hiding.
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
  public enum NewItemRowPosition
  {
    None,
    Top,
    Bottom
  }

  public class GridOptionsHint
  {
    public bool ShowCellHints { get; set; } = true;

    public bool ShowColumnHeaderHints { get; set; } = true;
  }

  public partial class GridView
  {
    public event RowObjectEventHandler RowUpdated;

    public event KeyEventHandler KeyDown;

    public event EventHandler Click;

    public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();

    public void DeleteRow(int rowHandle)
    {
      DataRow row = GetDataRow(rowHandle);
      if (row != null)
        row.Delete();
    }

    public void HideEditor()
    {
      if (ActiveEditor != null)
        ActiveEditor.Visible = false;
    }
  }
}

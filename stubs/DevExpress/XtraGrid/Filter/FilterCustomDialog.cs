// Stand-in for DevExpress.XtraGrid.Filter.FilterCustomDialog (DevExpress is not served): the custom filter dialog of a column.
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Filter
{
  public class FilterCustomDialog : Form
  {
    public FilterCustomDialog(GridColumn column)
    {
      Column = column;
      Text = column.Caption;
      HelpButton = true;
    }

    public GridColumn Column { get; private set; }
  }
}

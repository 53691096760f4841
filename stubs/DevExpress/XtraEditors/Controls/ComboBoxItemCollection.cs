// Stand-in for DevExpress.XtraEditors.Controls.ComboBoxItemCollection.AddRange(ICollection) (DevExpress is not served): adds the items of any collection to a combo box editor.
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
  public static class ComboBoxItemCollection
  {
    public static void AddRange(this ComboBox.ObjectCollection items, ICollection values)
    {
      items.AddRange(values.Cast<object>().ToArray());
    }
  }
}

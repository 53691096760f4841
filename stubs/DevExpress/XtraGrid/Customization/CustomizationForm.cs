// Stand-in for DevExpress.XtraGrid.Customization.CustomizationForm (DevExpress is not served): the column chooser form.
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Customization
{
  public class CustomizationForm : Form
  {
  }
}

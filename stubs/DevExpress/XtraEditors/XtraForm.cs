// Stand-in for DevExpress.XtraEditors.XtraForm (DevExpress is not served): a plain WinForms form.
using System.Windows.Forms;
using DevExpress.Utils.DPI;

namespace DevExpress.XtraEditors
{
  public class XtraForm : Form
  {
    public FormBorderEffect FormBorderEffect { get; set; }

    public ScaleHelper ScaleDPI
    {
      get { return ScaleHelper.CreateScaleHelperByDPI(this); }
    }
  }
}

// Stand-in for DevExpress.XtraEditors.ErrorImageOptions (DevExpress is not served): where an editor shows its error icon.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public class ErrorImageOptions
  {
    public ErrorIconAlignment Alignment { get; set; } = ErrorIconAlignment.MiddleRight;
  }
}

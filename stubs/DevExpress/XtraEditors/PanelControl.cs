// Stand-in for DevExpress.XtraEditors.PanelControl (DevExpress is not served): a WinForms panel.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
  public class PanelControl : Panel, ISupportInitialize
  {
    public new BorderStyles BorderStyle { get; set; }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }
}

// Stand-in for DevExpress.XtraEditors.PanelControl (DevExpress is not served): a WinForms panel.
namespace DevExpress.XtraEditors
{
  public class PanelControl : System.Windows.Forms.Panel
  {
  }
}

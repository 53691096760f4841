// Stand-in for DevExpress.XtraEditors.ButtonPanel.BaseButtonPanel (DevExpress is not served): a plain panel of buttons; callers only import its namespace.
namespace DevExpress.XtraEditors.ButtonPanel
{
  public class BaseButtonPanel
  {
  }
}

// Stand-in for DevExpress.XtraEditors.Controls.CheckStyles (DevExpress is not served): a check editor drawn as a check box or as a radio button.
namespace DevExpress.XtraEditors.Controls
{
  public enum CheckStyles
  {
    Standard,
    Radio,
    UserDefined
  }
}

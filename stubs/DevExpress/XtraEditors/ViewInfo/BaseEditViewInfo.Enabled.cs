// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo (DevExpress is not served): whether the editor it draws is enabled.
namespace DevExpress.XtraEditors.ViewInfo
{
  public partial class BaseEditViewInfo
  {
    public bool Enabled { get; set; }
  }
}

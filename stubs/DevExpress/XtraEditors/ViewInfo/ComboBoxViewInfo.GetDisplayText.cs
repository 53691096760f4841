// Stand-in for DevExpress.XtraEditors.ViewInfo.ComboBoxViewInfo (DevExpress is not served): the text a combo box cell shows for its value.
namespace DevExpress.XtraEditors.ViewInfo
{
  public partial class ComboBoxViewInfo
  {
    protected virtual string GetDisplayText()
    {
      return DisplayText;
    }
  }
}

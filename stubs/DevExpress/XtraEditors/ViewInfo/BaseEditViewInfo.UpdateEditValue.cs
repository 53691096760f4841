// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo (DevExpress is not served): an edit value taken again, its display text worked out anew when asked.
namespace DevExpress.XtraEditors.ViewInfo
{
  public partial class BaseEditViewInfo
  {
    public bool RefreshDisplayText { get; set; }

    public void UpdateEditValue()
    {
      if (RefreshDisplayText)
        displayText = null;
      RefreshDisplayText = false;
    }
  }
}

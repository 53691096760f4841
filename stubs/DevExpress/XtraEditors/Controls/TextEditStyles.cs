// Stand-in for DevExpress.XtraEditors.Controls.TextEditStyles (DevExpress is not served): whether an editor's text box can be typed in.
namespace DevExpress.XtraEditors.Controls
{
  public enum TextEditStyles
  {
    Standard,
    DisableTextEditor,
    HideTextEditor
  }
}

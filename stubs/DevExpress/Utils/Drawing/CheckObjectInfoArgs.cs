// Stand-in for DevExpress.Utils.Drawing.CheckObjectInfoArgs (DevExpress is not served): a check box being drawn, with its caption.
namespace DevExpress.Utils.Drawing
{
  public partial class CheckObjectInfoArgs : ObjectInfoArgs
  {
    public string Caption { get; set; }
  }
}

// Stand-in for DevExpress.Utils.Drawing.BaseCheckObjectInfoArgs (DevExpress is not served): what a check painter draws.
namespace DevExpress.Utils.Drawing
{
  public class BaseCheckObjectInfoArgs
  {
  }
}

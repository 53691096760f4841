// Stand-in for DevExpress.Utils.FormatInfo (DevExpress is not served): how an editor formats its value for display.
namespace DevExpress.Utils
{
  public class FormatInfo
  {
    public string FormatString { get; set; }
  }
}

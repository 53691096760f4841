// Stand-in for DevExpress.Utils.WordWrap (DevExpress is not served): whether an appearance's text wraps.
namespace DevExpress.Utils
{
  public enum WordWrap
  {
    Default,
    Wrap,
    NoWrap
  }
}

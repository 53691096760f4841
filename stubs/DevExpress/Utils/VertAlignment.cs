// Stand-in for DevExpress.Utils.VertAlignment (DevExpress is not served): vertical text alignment.
namespace DevExpress.Utils
{
  public enum VertAlignment
  {
    Default,
    Top,
    Center,
    Bottom
  }
}

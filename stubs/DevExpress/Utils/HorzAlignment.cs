// Stand-in for DevExpress.Utils.HorzAlignment (DevExpress is not served): horizontal text alignment.
namespace DevExpress.Utils
{
  public enum HorzAlignment
  {
    Default,
    Near,
    Center,
    Far
  }
}

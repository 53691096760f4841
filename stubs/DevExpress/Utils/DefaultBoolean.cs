// Stand-in for DevExpress.Utils.DefaultBoolean (DevExpress is not served): true, false or the default.
namespace DevExpress.Utils
{
  public enum DefaultBoolean
  {
    True,
    False,
    Default
  }
}

// Stand-in for DevExpress.Utils.AppearanceOptions (DevExpress is not served): whether the back colour is in use.
namespace DevExpress.Utils
{
  public partial class AppearanceOptions
  {
    public bool UseBackColor { get; set; }
  }
}

// Stand-in for DevExpress.Utils.AppearanceOptions (DevExpress is not served): which appearance settings are in use.
namespace DevExpress.Utils
{
  public partial class AppearanceOptions
  {
    public bool UseFont { get; set; }
  }
}

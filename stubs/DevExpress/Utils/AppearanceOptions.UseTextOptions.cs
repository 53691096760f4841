// Stand-in for DevExpress.Utils.AppearanceOptions (DevExpress is not served): whether the appearance's text options are in use.
namespace DevExpress.Utils
{
  public partial class AppearanceOptions
  {
    public bool UseTextOptions { get; set; }
  }
}

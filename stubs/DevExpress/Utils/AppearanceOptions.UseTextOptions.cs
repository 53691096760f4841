// Stand-in for DevExpress.Utils.AppearanceOptions (DevExpress is not served): whether the text options are in use.
namespace DevExpress.Utils
{
  public partial class AppearanceOptions
  {
    public bool UseTextOptions { get; set; }
  }
}

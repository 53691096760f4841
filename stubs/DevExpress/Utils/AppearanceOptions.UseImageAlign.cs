// Stand-in for DevExpress.Utils.AppearanceOptions.UseImageAlign (DevExpress is not served).
namespace DevExpress.Utils
{
  public partial class AppearanceOptions
  {
    public bool UseImageAlign { get; set; }
  }
}

// Stand-in for DevExpress.Skins.CommonColors (DevExpress is not served): the names of the skin's common colours (system colour names).
namespace DevExpress.Skins
{
  public static class CommonColors
  {
    public const string Window = "Window";

    public const string WindowText = "WindowText";
  }
}

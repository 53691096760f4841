// Stand-in for DevExpress.Skins.SkinManager (DevExpress is not served): form skins are never drawn.
namespace DevExpress.Skins
{
  public static class SkinManager
  {
    public static bool AllowFormSkins
    {
      get { return false; }
    }
  }
}

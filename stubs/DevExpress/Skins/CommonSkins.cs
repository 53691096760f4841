// Stand-in for DevExpress.Skins.CommonSkins (DevExpress is not served): the common skin of a look, the system colours.
namespace DevExpress.Skins
{
  public static class CommonSkins
  {
    public static Skin GetSkin(ISkinProvider provider)
    {
      return new Skin();
    }
  }
}

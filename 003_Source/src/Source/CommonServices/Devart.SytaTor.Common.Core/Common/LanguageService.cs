namespace Devart.SytaTor.Features
{
  public static class LanguageService
  {
    public static void RegisterMiniToolFeatures(Devart.Shell.IFeaturesContainer container)
    {
      container.AddFeature("LanguageService");
      container.AddFeature("OutlineRegions");
    }
  }
}

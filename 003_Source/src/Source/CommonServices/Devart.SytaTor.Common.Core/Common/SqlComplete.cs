namespace Devart.SytaTor.Features
{
  public static class SqlComplete
  {
    public static void RegisterMiniToolFeatures(Devart.Shell.IFeaturesContainer container)
    {
      container.AddFeature("SqlComplete");
      container.AddFeature("RefactorRename");
    }
  }
}

namespace Devart.SytaTor
{
  public static partial class DbHelpKeywords
  {
    public static string CustomObjectMappingForm
    {
      get { return "CustomObjectMappingForm"; }
    }

    public static string CustomQueryMappingForm
    {
      get { return "CustomQueryMappingForm"; }
    }
  }
}

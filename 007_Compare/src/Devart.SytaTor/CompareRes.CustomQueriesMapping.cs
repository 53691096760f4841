namespace Devart.SytaTor
{
  public static partial class CompareRes
  {
    public static string CustomQueriesMappingForm_btMap_Text
    {
      get { return "&Map"; }
    }

    public static string CustomQueriesMappingForm_this_Text
    {
      get { return "Custom Queries Mapping"; }
    }

    public static string CustomQueriesMappingForm_btValidate_Text
    {
      get { return "&Validate"; }
    }

    public static string CustomQueriesMappingForm_thisShort_Text
    {
      get { return "Map Objects"; }
    }
  }
}

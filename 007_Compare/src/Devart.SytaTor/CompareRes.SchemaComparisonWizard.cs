namespace Devart.SytaTor
{
  public static partial class CompareRes
  {
    public static string SchemaComparisonTableMappingPage_lbLoading_Text
    {
      get { return "Could not find any pair of tables matching mapping criteria."; }
    }
  }
}

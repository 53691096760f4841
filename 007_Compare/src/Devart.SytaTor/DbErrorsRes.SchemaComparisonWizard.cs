namespace Devart.SytaTor
{
  public static partial class DbErrorsRes
  {
    public static string Comparison_SelectDatasources
    {
      get { return "Select the source and the target."; }
    }
  }
}

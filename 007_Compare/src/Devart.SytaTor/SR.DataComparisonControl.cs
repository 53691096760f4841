namespace Devart.SytaTor
{
  internal static partial class SR
  {
    public static string ProcessingErrors
    {
      get { return "Errors occurred while processing the comparison."; }
    }
  }
}

namespace Devart.SytaTor
{
  public static partial class DbErrorsRes
  {
    public static string CustomWildCardsValueEditor_NoValue
    {
      get { return "Enter a value."; }
    }
  }
}

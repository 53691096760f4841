namespace Devart.SytaTor
{
  public static partial class DbErrorsRes
  {
    public static string CustomWildCardsValueEditor_NoValue
    {
      get { return "Enter a value."; }
    }

    public static string DocumentUnknownProvider
    {
      get { return "The document was created for a database provider that {0} does not support."; }
    }
  }
}

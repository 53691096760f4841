namespace Devart.SytaTor
{
  public static partial class DbErrorsRes
  {
    public static string CustomWildCardsValueEditor_NoValue
    {
      get { return "Enter a value."; }
    }

    public static string FolderOrFileNameHasInvalidCharacters
    {
      get { return "The folder or file name has invalid characters: {0}"; }
    }

    public static string InvalidPath
    {
      get { return "The path is invalid."; }
    }
  }
}

namespace Devart.SytaTor
{
  public static partial class DbErrorsRes
  {
    public static string NoConnection
    {
      get { return "Select a connection."; }
    }

    public static string DbTableEditor_EmptyDatabase
    {
      get { return "Select a database."; }
    }
  }
}

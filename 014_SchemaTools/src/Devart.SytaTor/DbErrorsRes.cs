namespace Devart.SytaTor
{
  public static partial class DbErrorsRes
  {
    public static string RequiredCmdLineOptionDatabase
    {
      get { return "The /database option is required."; }
    }

    public static string InvalidConnectionString
    {
      get { return "The connection string '{0}' is invalid: {1}"; }
    }

    public static string ErrorNoSqlInArchive
    {
      get { return "The archive holds no .sql file."; }
    }

    public static string InvalidZipPassword
    {
      get { return "The password of the archive is missing or wrong."; }
    }

    public static string ErrorSeveralSqlInArchive
    {
      get { return "The archive holds several .sql files; it must hold exactly one."; }
    }
  }
}

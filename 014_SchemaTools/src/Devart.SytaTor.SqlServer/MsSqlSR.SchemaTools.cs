namespace Devart.SytaTor.SqlServer
{
  public static partial class MsSqlSR
  {
    public static string WarningExecuteToSchema
    {
      get { return "USE statements in the script can switch it to another database."; }
    }
  }
}

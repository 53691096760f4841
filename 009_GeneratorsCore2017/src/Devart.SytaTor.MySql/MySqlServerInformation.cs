using System;
using System.Text.RegularExpressions;

namespace Devart.SytaTor.MySql
{
  public class MySqlServerInformation : IServerInformation
  {
    private bool isMariaDb;

    public MySqlServerInformation(string serverVersion)
    {
      Read(serverVersion);
    }

    public void Refresh(Devart.Data.IDbConnectionExtension connection)
    {
      Read(((System.Data.Common.DbConnection)connection).ServerVersion);
    }

    private void Read(string serverVersion)
    {
      Match match = Regex.Match(serverVersion ?? string.Empty, @"^(\d+)\.(\d+)\.(\d+)");
      if (match.Success)
        ServerVersionNumber = int.Parse(match.Groups[1].Value) * 10000 + int.Parse(match.Groups[2].Value) * 100 + int.Parse(match.Groups[3].Value);
      isMariaDb = (serverVersion ?? string.Empty).IndexOf("MariaDB", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    public int ServerVersionNumber { get; private set; }

    public bool IsPropertySupported(string propertyName)
    {
      switch (propertyName)
      {
        case "SupportsInformationSchema":
          return ServerVersionNumber >= 50000;
        case "SupportsGeometryColumnsFromIS":
          return isMariaDb && ServerVersionNumber >= 100102;
        case "SupportsComputeExpressionFromIS":
          return isMariaDb ? ServerVersionNumber >= 100205 : ServerVersionNumber >= 50706;
        case "SupportsBulkInsert":
          return true;
        case "CheckConstraint":
          return isMariaDb ? ServerVersionNumber >= 100201 : ServerVersionNumber >= 80016;
        default:
          return false;
      }
    }

    public object GetProperty(string propertyName)
    {
      return IsPropertySupported(propertyName);
    }

    public void SetProperty(string propertyName, object value)
    {
      throw new NotSupportedException();
    }
  }
}

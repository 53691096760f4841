// Stand-in for Devart.Data.Oracle.OracleConnectionStringBuilder (dotConnect for Oracle): Server is the host of the PostgreSQL server that stands in for Oracle.
using System.Data.Common;

namespace Devart.Data.Oracle
{
  public class OracleConnectionStringBuilder : DbConnectionStringBuilder
  {
    public OracleConnectionStringBuilder(string connectionString)
    {
      ConnectionString = connectionString;
    }

    public string Server
    {
      get { return TryGetValue("Server", out object value) || TryGetValue("Host", out value) ? (string)value : null; }
      set { this["Server"] = value; }
    }

    public string UserId
    {
      get { return TryGetValue("User Id", out object value) || TryGetValue("Username", out value) ? (string)value : null; }
      set { this["User Id"] = value; }
    }
  }
}

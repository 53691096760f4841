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

    public string Password
    {
      get { return TryGetValue("Password", out object value) ? (string)value : null; }
      set { this["Password"] = value; }
    }

    public bool Direct
    {
      get { return TryGetValue("Direct", out object value) && System.Convert.ToBoolean(value); }
      set { this["Direct"] = value; }
    }

    public int Port
    {
      get { return TryGetValue("Port", out object value) ? System.Convert.ToInt32(value) : 1521; }
      set { this["Port"] = value; }
    }

    public string Sid
    {
      get { return TryGetValue("Sid", out object value) ? (string)value : null; }
      set { this["Sid"] = value; }
    }

    public string ServiceName
    {
      get { return TryGetValue("Service Name", out object value) ? (string)value : null; }
      set { this["Service Name"] = value; }
    }

    public OracleConnectMode ConnectMode
    {
      get { return TryGetValue("Connect Mode", out object value) ? (OracleConnectMode)System.Enum.Parse(typeof(OracleConnectMode), value.ToString(), true) : OracleConnectMode.Default; }
      set { this["Connect Mode"] = value; }
    }

    public string Home
    {
      get { return TryGetValue("Home", out object value) ? (string)value : null; }
      set { this["Home"] = value; }
    }
  }
}

// Stand-in for Devart.Data.Oracle.OracleCommand (dotConnect for Oracle), handing on to Npgsql.
// CREATE DIRECTORY, which PostgreSQL lacks, adds the directory to sys.all_directories (setup.sql), as Oracle lists it there.
// CREATE TABLE takes Oracle's type names (VARCHAR2, NUMBER, CLOB, ...) as their PostgreSQL kin, and HEXTORAW a bytea.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace Devart.Data.Oracle
{
  public class OracleCommand : DbCommand, Devart.Common.ISqlExecutor
  {
    private static readonly Regex CreateDirectory = new Regex(@"^\s*CREATE\s+(?:OR\s+REPLACE\s+)?DIRECTORY\s+(?:""((?:[^""]|"""")+)""|([A-Za-z][\w$#]*))\s+AS\s+'((?:[^']|'')*)'\s*$", RegexOptions.IgnoreCase);
    private static readonly Regex CreateTable = new Regex(@"^\s*CREATE\s+TABLE\b", RegexOptions.IgnoreCase);
    private static readonly Regex OracleType = new Regex(@"(""(?:[^""]|"""")*"")|\b(NVARCHAR2|VARCHAR2|NUMBER|NCLOB|CLOB|BLOB|LONG\s+RAW|RAW|BINARY_FLOAT|BINARY_DOUBLE|DATE)\b", RegexOptions.IgnoreCase);
    private static readonly Regex HexToRaw = new Regex(@"\bHEXTORAW\('([0-9A-Fa-f]*)'\)", RegexOptions.IgnoreCase);
    private readonly NpgsqlCommand inner = new NpgsqlCommand();
    private OracleConnection connection;

    public OracleCommand()
    {
    }

    public OracleCommand(string commandText, OracleConnection connection)
    {
      if (commandText != null)
        CommandText = commandText;
      Connection = connection;
    }

    public override string CommandText
    {
      get { return inner.CommandText; }
      set
      {
        inner.CommandText = value == null ? null : CreateDirectory.Replace(value, m =>
        {
          string name = m.Groups[1].Success ? m.Groups[1].Value.Replace("\"\"", "\"") : m.Groups[2].Value.ToUpperInvariant();
          return "INSERT INTO sys.all_directories VALUES ('" + name.Replace("'", "''") + "', '" + m.Groups[3].Value + "')";
        });
        if (value != null && CreateTable.IsMatch(value))
          inner.CommandText = OracleType.Replace(inner.CommandText, m => m.Groups[1].Success ? m.Value : GetPostgreSqlType(m.Groups[2].Value.ToUpperInvariant()));
        if (value != null)
          inner.CommandText = HexToRaw.Replace(inner.CommandText, "decode('$1', 'hex')");
      }
    }

    private static string GetPostgreSqlType(string oracleType)
    {
      switch (oracleType)
      {
        case "NVARCHAR2":
        case "VARCHAR2":
          return "VARCHAR";
        case "NUMBER":
          return "NUMERIC";
        case "NCLOB":
        case "CLOB":
          return "TEXT";
        case "BINARY_FLOAT":
          return "REAL";
        case "BINARY_DOUBLE":
          return "DOUBLE PRECISION";
        case "DATE":
          return "TIMESTAMP(0)";
        default:
          return "BYTEA";
      }
    }

    public override int CommandTimeout
    {
      get { return inner.CommandTimeout; }
      set { inner.CommandTimeout = value; }
    }

    public override CommandType CommandType
    {
      get { return inner.CommandType; }
      set { inner.CommandType = value; }
    }

    public override bool DesignTimeVisible { get; set; }

    public override UpdateRowSource UpdatedRowSource
    {
      get { return inner.UpdatedRowSource; }
      set { inner.UpdatedRowSource = value; }
    }

    public new OracleConnection Connection
    {
      get { return connection; }
      set
      {
        connection = value;
        inner.Connection = value?.Inner;
      }
    }

    protected override DbConnection DbConnection
    {
      get { return Connection; }
      set { Connection = (OracleConnection)value; }
    }

    protected override DbParameterCollection DbParameterCollection => inner.Parameters;

    public new OracleParameterCollection Parameters => new OracleParameterCollection(inner.Parameters);

    protected override DbTransaction DbTransaction
    {
      get { return inner.Transaction; }
      set { inner.Transaction = (NpgsqlTransaction)value; }
    }

    public bool ParameterCheck { get; set; }

    public void Execute(string text)
    {
      CommandText = text;
      ExecuteNonQuery();
    }

    public override void Cancel() => inner.Cancel();

    public override int ExecuteNonQuery() => inner.ExecuteNonQuery();

    public override object ExecuteScalar() => inner.ExecuteScalar();

    public override void Prepare() => inner.Prepare();

    protected override DbParameter CreateDbParameter() => inner.CreateParameter();

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => inner.ExecuteReader(behavior);

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        inner.Dispose();
      base.Dispose(disposing);
    }
  }
}

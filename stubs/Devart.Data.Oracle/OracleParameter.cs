// Stand-in for Devart.Data.Oracle.OracleParameter and its collection (dotConnect for Oracle), handing on to Npgsql's parameters.
using Npgsql;

namespace Devart.Data.Oracle
{
  public class OracleParameter : NpgsqlParameter
  {
    public OracleDbType OracleDbType { get; set; }
  }

  public class OracleParameterCollection
  {
    private readonly NpgsqlParameterCollection inner;

    internal OracleParameterCollection(NpgsqlParameterCollection inner)
    {
      this.inner = inner;
    }

    public int Count
    {
      get { return inner.Count; }
    }

    public OracleParameter this[string name]
    {
      get { return (OracleParameter)inner[name]; }
    }

    public OracleParameter Add(string name, OracleDbType type)
    {
      OracleParameter parameter = new OracleParameter { ParameterName = name, OracleDbType = type };
      inner.Add(parameter);
      return parameter;
    }

    public int Add(object value)
    {
      return inner.Add(value);
    }

    public void Clear()
    {
      inner.Clear();
    }
  }
}

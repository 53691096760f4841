// Stand-in for Devart.Data.Oracle.OracleString (dotConnect for Oracle): a character value.
namespace Devart.Data.Oracle
{
  public struct OracleString
  {
    public OracleString(string value)
    {
      Value = value;
    }

    public string Value { get; private set; }
  }
}

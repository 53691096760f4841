// Stand-in for Devart.Data.Oracle.OracleBinary (dotConnect for Oracle): a RAW value.
namespace Devart.Data.Oracle
{
  public struct OracleBinary
  {
    public OracleBinary(byte[] value)
    {
      Value = value;
    }

    public byte[] Value { get; private set; }
  }
}

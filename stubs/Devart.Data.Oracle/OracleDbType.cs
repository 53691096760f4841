// Stand-in for Devart.Data.Oracle.OracleDbType (dotConnect for Oracle): the Oracle types of command parameters.
namespace Devart.Data.Oracle
{
  public enum OracleDbType
  {
    VarChar,
    NChar,
    Number,
    Integer,
    Float,
    Date,
    Raw,
    RowId
  }
}

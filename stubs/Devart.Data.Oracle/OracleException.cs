// Stand-in for Devart.Data.Oracle.OracleException (dotConnect for Oracle): an error the Oracle server reports.
using System.Data.Common;

namespace Devart.Data.Oracle
{
  public class OracleException : DbException
  {
    public OracleException(string message)
      : base(message)
    {
    }
  }
}

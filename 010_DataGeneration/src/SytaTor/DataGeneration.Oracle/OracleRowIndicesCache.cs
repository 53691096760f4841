/*
 * Oracle form of the row-index cache. It supplies a SELECT that defines the cached columns, and
 * converts between long indices and OracleNumber when the base class reads and writes values.
 */
using System.Collections.Generic;
using System.Text;
using Devart.SytaTor.DataGeneration;
using Devart.Data.Oracle;

namespace Devart.SytaTor.DataGeneration.Oracle
{
  public class OracleRowIndicesCache : RowIndicesCache
  {
    public OracleRowIndicesCache(string cacheDirectory)
    : base(cacheDirectory)
    {
    }

    protected override string GenerateSelectExpression(int columnsCount)
    {
      StringBuilder queryBuilder = new StringBuilder();
      queryBuilder.Append("SELECT ");

      for (int i = 0; i < columnsCount; i++)
      {
        // Columns are named a, b, c and so on from character code 97, each cast to NUMBER(26,0).
        // Three columns give "SELECT CAST(1 AS NUMBER(26,0)) AS a,… AS c from DUAL".
        queryBuilder.Append("CAST(1 AS NUMBER(26,0)) AS ").Append((char)(ASCII_A + i)).Append(',');
      }

      // Removes the trailing comma left by the loop.
      queryBuilder.Remove(queryBuilder.Length - 1, 1);

      queryBuilder.Append(" from DUAL");

      return queryBuilder.ToString();
    }

    protected const int ASCII_A = 97;

    public override long Read(long recordIndex, int columnIndex)
    {
      return (long) ReadValue<OracleNumber>(recordIndex, columnIndex);
    }

    public override void Write(long[] indices)
    {
      for (int i = 0; i < indices.Length; i++)
      {
        // Fills the base values array position by position, so indices must not be longer than
        // that array.
        values[i] = new OracleNumber(indices[i]);
      }

      WriteValues();
    }
  }
}

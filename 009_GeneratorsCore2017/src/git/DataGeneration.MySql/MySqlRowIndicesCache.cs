/*
 * Builds the MySQL form of the row-indices cache's select, with one constant signed 1 per column.
 */
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Devart.SytaTor.DataGeneration.MySql {
    public class MySqlRowIndicesCache: RowIndicesCache {
        public MySqlRowIndicesCache(string cacheDirectory) : base(cacheDirectory) {
        }
        /// <summary>
        /// For columnsCount 2 this gives "SELECT CAST(1 AS SIGNED) AS a,CAST(1 AS SIGNED) AS b".
        /// </summary>
        protected override string GenerateSelectExpression(int columnsCount) {
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT ");

            for (int index = 0; index < columnsCount; index++) {
                builder.Append("CAST(1 AS SIGNED) AS ").Append((char)('a' + index)).Append(',');
            }

            // Removes the trailing comma; with zero columns it removes the space after SELECT
            // instead.
            builder.Remove(builder.Length - 1, 1);

            return builder.ToString();
        }
    }
}

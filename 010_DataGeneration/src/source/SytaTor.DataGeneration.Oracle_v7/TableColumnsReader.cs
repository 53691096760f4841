/*
 * Reads table columns through TypedColumnsReader, with Table as the parent type and "Columns of
 * Table" as the query kind.
 */
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal class TableColumnsReader : TypedColumnsReader
    {
        public TableColumnsReader()
            : base(DbObjectType.Table, "Columns of Table")
        {
        }

        public override string GetQuery(string schemaName)
        {
            return BuildQuery("Columns of Table", schemaName);
        }
    }
}

/*
 * Reads materialized view columns through TypedColumnsReader's row parsing; only the parent type,
 * the reader name and the query kind differ from the other column readers.
 */
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal class MaterializedViewColumnsReader : TypedColumnsReader
    {
        public MaterializedViewColumnsReader()
            : base(DbObjectType.MaterializedView, "Columns of Materialized View")
        {
        }

        public override string GetQuery(string schemaName)
        {
            return BuildQuery("Columns of Materialized View", schemaName);
        }
    }
}

/*
 * Reads view columns into Oracle column models and attaches each to its view by name. The data
 * type is kept as a bare named reference, with no type lookup and no scale, precision or length.
 */
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal class ViewColumnsReader : SingleParentReader
    {
        public ViewColumnsReader()
            : base(DbObjectType.View, "Columns of View")
        {
        }

        public override string GetQuery(string schemaName)
        {
            return BuildQuery("Columns of View", schemaName);
        }

        public override void Read(IDataReader reader)
        {
            OracleColumnModel column = new OracleColumnModel(new ObjectModelName(Context.NameConverter), GetLocation());
            string viewName = reader.GetString(reader.GetOrdinal("TABLE_NAME"));
            column.Name = reader.GetString(reader.GetOrdinal("COLUMN_NAME"));
            string dataTypeName = StripTypeArguments(reader.GetString(reader.GetOrdinal("DATA_TYPE")));
            // The reference holds only the stripped type name and the Type kind, so for example
            // "NUMBER(10,2)" becomes a reference named "NUMBER".
            column.DataType = new DbObjectReference
            {
                Name = dataTypeName,
                Type = DbObjectType.Type,
                Description = "DataType"
            };
            // A column whose view is not found is dropped.
            AttachToParent(column, viewName);
        }
    }
}

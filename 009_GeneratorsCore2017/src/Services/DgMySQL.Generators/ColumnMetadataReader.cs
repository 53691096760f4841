/*
 * Builds a MySQL query over information_schema.columns for one schema, optionally narrowed to a
 * single related table, and turns a result row into a column model. GetQuery supplies the SQL;
 * Read handles the reader's current row and passes the model, with that row's table name, to
 * AddColumnToTableInNode.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;

namespace ColumnMetadata
{
    //SCHEMA SELECTIONS: Column Information

    internal class ColumnMetadataReader : ColumnReaderBase
    {
        public ColumnMetadataReader(IDbObjectModel model)
            : base(model)
        {
        }

        public ColumnMetadataReader(DbObjectType type)
            : base(type)
        {
        }

        public override string GetQuery(string schemaName)
        {
            string strWhere = string.Empty;

            // With no related table set, the filter stays empty and every table in the schema is
            // returned.
            if (_relatedTable != null)
                strWhere = string.Format(" AND c.table_name = '{0}' ", EscapeLiteral(_relatedTable.Name));

            return string.Format(@"SELECT c.table_name
, c.column_name
, c.column_type
, c.is_nullable
, c.column_default
, c.extra
, c.column_comment
  FROM information_schema.columns c
  WHERE LOWER(c.table_schema) = LOWER('{0}') {1}
  ORDER BY c.table_name, c.column_name;", EscapeLiteral(schemaName), strWhere);
        }

        /// <summary>
        /// Doubles backslashes and single quotes so the value stays inside its quoted literal, for
        /// example a'b\c becomes a''b\\c; null passes through as null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            if (value == null)
                return null;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        public override void Read(System.Data.IDataReader reader)
        {
            var colmodel = new MySqlColumnModel(new ObjectModelName(Context.NameConverter), GetParentModel());
            string tableName = reader.GetString(reader.GetOrdinal("table_name"));
            colmodel.Name = reader.GetString(reader.GetOrdinal("column_name"));
            string columnType = reader.GetString(reader.GetOrdinal("column_type"));
            ParseColumnTypeDefinition(colmodel, columnType);
            // Only the exact text YES counts as nullable; any other value is treated as not
            // nullable.
            colmodel.Nullable = reader.GetString(reader.GetOrdinal("is_nullable")) == "YES";
            int defaultOrdinal = reader.GetOrdinal("column_default");
            // column_default can be SQL NULL, so it is checked first and a missing default becomes
            // null instead of being read as a string.
            colmodel.DefaultValue = reader.IsDBNull(defaultOrdinal) ? null : reader.GetString(defaultOrdinal);
            SetIdentityProperties(colmodel, reader);
            colmodel.Description = reader.GetString(reader.GetOrdinal("column_comment"));

            AddColumnToTableInNode(colmodel, tableName);
        }
    }
}

using System.Data;

using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.Repository;
using Devart.SytaTor;
using Devart.Shell;

namespace DataGeneration.Support
{
    /// <summary>
    /// Represents the MySQL table columns reader.
    /// </summary>
    internal class GeometryColumnReader : ColumnReaderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryColumnReader"/> class.
        /// </summary>
        public GeometryColumnReader(IDbObjectModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryColumnReader"/> class.
        /// </summary>
        /// <param name="type">The type of the parent objects.</param>
        public GeometryColumnReader(DbObjectType type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets the query text.
        /// </summary>
        /// <param name="database">The database name.</param>
        /// <returns>The query text.</returns>
        public override string GetQuery(string database)
        {
            string tableFilter = string.Empty;
            if (parentModel != null)
                tableFilter = string.Format(" AND c.table_name = '{0}' ", EscapeLiteral(parentModel.Name));
            return string.Format("SELECT" +
            "\r\n  c.table_name," +
            "\r\n  c.column_name," +
            "\r\n  c.column_type," +
            "\r\n  c.is_nullable," +
            "\r\n  c.column_default," +
            "\r\n  c.extra," +
            "\r\n  c.column_comment," +
            "\r\n  gc.SRID" +
            "\r\nFROM information_schema.columns c" +
            "\r\n  LEFT OUTER JOIN information_schema.GEOMETRY_COLUMNS gc" +
            "\r\n    ON c.TABLE_SCHEMA = gc.F_TABLE_SCHEMA" +
            "\r\n    AND c.TABLE_NAME = gc.F_TABLE_NAME" +
            "\r\n    AND c.COLUMN_NAME = gc.F_GEOMETRY_COLUMN" +
            "\r\nWHERE c.table_schema = '{0}' {1}" +
            "\r\nORDER BY c.table_name, c.column_name;", EscapeLiteral(database), tableFilter);
        }

        /// <summary>
        /// Reads the data model.
        /// </summary>
        /// <param name="reader">Data from the data provider.</param>
        public override void Read(IDataReader reader)
        {
            MySqlColumnModel column = new MySqlColumnModel(new ObjectModelName(Context.NameConverter, null), GetLocation());
            string tableName = reader.GetString(reader.GetOrdinal("table_name"));
            column.Name = reader.GetString(reader.GetOrdinal("column_name"));
            ParseColumnType(column, reader.GetString(reader.GetOrdinal("column_type")));
            column.Nullable = reader.GetString(reader.GetOrdinal("is_nullable")) == "YES";
            column.DefaultValue = ReadValue<string>(reader, "column_default", null);
            ApplyExtraAttributes(column, reader);
            column.Description = reader.GetString(reader.GetOrdinal("column_comment"));
            column.RefSystemId = ReadValue<int>(reader, "SRID", 0);
            AssignParent(column, tableName);
        }
    }
}

using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.Repository;
using Devart.Shell;

namespace DataGeneration.Support
{
    /// <summary>
    ///  Represents the MySQL table columns reader.
    /// </summary>
    internal class InformationSchemaColumnReader : ColumnReaderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InformationSchemaColumnReader"/> class.
        /// </summary>
        public InformationSchemaColumnReader(IDbObjectModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InformationSchemaColumnReader"/> class.
        /// </summary>
        /// <param name="type">The type of the parent objects.</param>
        public InformationSchemaColumnReader(DbObjectType type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets the query text.
        /// </summary>
        /// <param name="database">Database as context data.</param>
        /// <returns>The query text.</returns>
        public override string GetQuery(string database)
        {
            string tableFilter = string.Empty;
            if (parentModel != null)
                tableFilter = string.Format(" AND c.table_name = '{0}' ", EscapeLiteral(parentModel.Name));
            return string.Format("SELECT c.table_name" +
            "\r\n, c.column_name" +
            "\r\n, c.column_type" +
            "\r\n, c.is_nullable" +
            "\r\n, c.column_default" +
            "\r\n, c.extra" +
            "\r\n, c.column_comment" +
            "\r\n  FROM information_schema.columns c" +
            "\r\n  WHERE c.table_schema = '{0}' {1}" +
            "\r\n  ORDER BY c.table_name, c.column_name;", EscapeLiteral(database), tableFilter);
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
            AssignParent(column, tableName);
        }
    }
}

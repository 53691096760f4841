using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.Repository;
using Devart.Shell;

namespace DataGeneration.Support
{
    /// <summary>
    /// Represents the MySQL table columns reader.
    /// </summary>
    internal class ShowColumnsReader : ColumnReaderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShowColumnsReader"/> class.
        /// </summary>
        public ShowColumnsReader(IDbObjectModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the query text.
        /// </summary>
        /// <param name="database">The database name.</param>
        /// <returns>The query text.</returns>
        public override string GetQuery(string database)
        {
            return string.Format("SHOW FULL COLUMNS FROM {0}", parentModel.FullName);
        }

        /// <summary>
        /// Reads the data model.
        /// </summary>
        /// <param name="reader">Data from the data provider.</param>
        public override void Read(IDataReader reader)
        {
            MySqlColumnModel column = new MySqlColumnModel(new ObjectModelName(Context.NameConverter, null), GetLocation());
            string tableName = parentModel.Name;
            column.Name = reader.GetString(reader.GetOrdinal("field"));
            ParseColumnType(column, reader.GetString(reader.GetOrdinal("type")));
            column.Nullable = reader.GetString(reader.GetOrdinal("null")) == "YES";
            column.DefaultValue = ReadValue<string>(reader, "default", null);
            ApplyExtraAttributes(column, reader);
            column.Description = reader.GetString(reader.GetOrdinal("comment"));
            AssignParent(column, tableName);
        }
    }
}

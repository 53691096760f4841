/*
 * Reads Oracle view columns into column models, one per result row. The query text comes from the
 * shared builder for "Columns of View". Each row's TABLE_NAME tells AddColumn which view receives
 * the column.
 */
namespace OracleViewColumns
{
    using DbObjectQueries;
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.DbObjectModels.Oracle;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;

    internal class ViewColumnsQuery : DbObjectQueryBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewColumnsQuery() : base(DbObjectType.View, "Columns of View")
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetQuery(string schemaName) => 
            this.BuildQuery("Columns of View", schemaName);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Read(IDataReader reader)
        {
            OracleColumnModel column = new OracleColumnModel(new ObjectModelName(Context.NameConverter), this.GetModelProvider());
            string tableName = reader.GetString(reader.GetOrdinal("TABLE_NAME"));
            column.Name = reader.GetString(reader.GetOrdinal("COLUMN_NAME"));
            // The raw DATA_TYPE string goes through NormalizeDataType and is stored as a reference
            // by name with type Type, not as a resolved type object.
            string defaultDataType = DbObjectQueryBase.NormalizeDataType(reader.GetString(reader.GetOrdinal("DATA_TYPE")));
            column.DataType = new DbObjectReference { Name = defaultDataType, Type = DbObjectType.Type, Description = "DataType" };
            this.AddColumn(column, tableName);
        }
    }
}

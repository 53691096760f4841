/*
 * Builds the Oracle SQL that checks whether the configured source table and column exist, each as
 * a single count(*) query. Both scripts choose a dictionary view by the same rule: DBA privileges
 * first, then schema type, and otherwise the all_ views filtered by owner.
 */
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor;
using Devart.Shell;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
    [Serializable]
    public class OracleDatabaseTableValuesGeneratorOptions : DatabaseTableValuesGeneratorOptions
    {
        public OracleDatabaseTableValuesGeneratorOptions()
        {

        }

        public OracleDatabaseTableValuesGeneratorOptions(DgColumn column, DgSettings settings)
            : base(column, settings)
        {
        }
		
		/// <summary>
		/// The name converter is resolved for the connection's provider. When Split yields more
		/// than one part, the second part is taken as the table name, so any prefix is dropped and
		/// the owner filter uses DatabaseName instead.
		/// </summary>
		protected override string GetTableExistsScript()
        {
			var schemaType = this.ConnectionSupport.SchemaType;
            var schemaObjectNameConverter = ServiceManager.GetContainer(this.ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>(new object[0]);
            var splitedNames = schemaObjectNameConverter.Split(this.TableName);
            var tableName = splitedNames.Length == 1 ? splitedNames[0] : splitedNames[1];
            string script;
            // The privilege check runs before the schema type check, so a DBA connection queries
            // dba_tables even when the schema type is Original. The property is unboxed to bool,
            // so it must be present.
            if ((bool)this.ConnectionSupport.ServerInformation.GetProperty("HasDbaPrivileges"))
                script = $"SELECT count(*) FROM dba_tables WHERE table_name = '{EscapeLiteral(tableName)}' AND owner = '{EscapeLiteral(this.DatabaseName)}'";
            else if (schemaType == SchemaType.Original)
                script = $"SELECT count(*) FROM user_tables WHERE table_name = '{EscapeLiteral(tableName)}'";
            else
                script = $"SELECT count(*) FROM all_tables WHERE table_name = '{EscapeLiteral(tableName)}' AND owner = '{EscapeLiteral(this.DatabaseName)}'";

            return script;
        }

        /// <summary>
        /// Uses the same view selection and name splitting as GetTableExistsScript, and adds a
        /// column_name filter taken from ColumnName.
        /// </summary>
        protected override string GetColumnExistsScript()
        {
			var schemaType = this.ConnectionSupport.SchemaType;
            var schemaObjectNameConverter = ServiceManager.GetContainer(this.ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>(new object[0]);
            var splitedNames = schemaObjectNameConverter.Split(this.TableName);
            var tableName = splitedNames.Length == 1 ? splitedNames[0] : splitedNames[1];
            string script;
            if ((bool)this.ConnectionSupport.ServerInformation.GetProperty("HasDbaPrivileges"))
                script = $"SELECT count(*) FROM dba_tab_columns WHERE table_name = '{EscapeLiteral(tableName)}' AND column_name  = '{EscapeLiteral(this.ColumnName)}' and owner = '{EscapeLiteral(this.DatabaseName)}'";
            else if (schemaType == SchemaType.Original)
                script = $"SELECT count(*) FROM user_tab_cols WHERE table_name = '{EscapeLiteral(tableName)}' AND column_name = '{EscapeLiteral(this.ColumnName)}'";
            else
                script = $"SELECT count(*) FROM all_tab_columns WHERE table_name = '{EscapeLiteral(tableName)}' AND column_name  = '{EscapeLiteral(this.ColumnName)}' and owner = '{EscapeLiteral(this.DatabaseName)}'";

            return script;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside its SQL literal; for example A'B
        /// becomes A''B. A null value returns null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }
	}
}

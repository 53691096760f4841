/*
 * Loads the view list of one MySQL schema from information_schema.views and builds a
 * MySqlViewModel for each returned row. BeforeFetch caches the database root model, which Read
 * then uses for each view's name parts, parent IDs and the server's SQL mode. So BeforeFetch must
 * run before any Read call.
 */
using System;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.Shell;
using ObjectQueries;

namespace MySqlViews
{
    internal class MySqlViewReader : ObjectListReader
    {
        private IDbObjectModel databaseModel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MySqlViewReader()
            : base("Views")
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetQuery(string schemaName)
        {
            if (((IPropertyProvider)Context.ServerInfo).IsPropertySupported("SupportsInformationSchema"))
            {
                // A null schema becomes empty. Backslashes are doubled and single quotes doubled,
                // so the name stays inside the string literal; for example O'Brien is written as
                // 'O''Brien'.
                string escapedSchema = (schemaName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");
                return string.Format("SELECT v.table_name\r\n, v.check_option\r\n, v.security_type\r\n, v.definer\r\n, v.view_definition\r\n  FROM information_schema.views AS v \r\n  WHERE LOWER(table_schema) = LOWER('{0}')\r\n  ORDER BY v.table_name;", escapedSchema);
            }
            // Servers without information schema support get an empty query instead of SQL.
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BeforeFetch()
        {
            base.BeforeFetch();
            databaseModel = Context.GetRootModel(DbObjectType.Database);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Read(IDataReader reader)
        {
            ObjectModelName name = new ObjectModelName(Context.NameConverter);
            MySqlViewModel view = new MySqlViewModel(name, KX64kkCDGW());
            view.Name = reader.GetString(reader.GetOrdinal("table_name"));
            // Uses the database model cached by BeforeFetch, so Read fails with a null reference
            // if BeforeFetch has not run.
            name.Parts.Add("Database", databaseModel.Name);
            name.Parts.Add("Table", view.Name);
            view.CheckOptionValue = reader.GetString(reader.GetOrdinal("check_option"));
            view.Security = ParseSecurityMode(reader.GetString(reader.GetOrdinal("security_type")));
            view.Definer = reader.GetString(reader.GetOrdinal("definer"));
            // The server model is reached as the parent of the database model, and its SQL mode
            // decides the ANSI quotes flag.
            MySqlServerModel server = (MySqlServerModel)databaseModel.Parent.Object;
            view.AnsiQuotes = HasAnsiQuotes(server.SqlMode);
            string definition = reader.GetString(reader.GetOrdinal("view_definition"));
            view.SetCachedString((byte)2, definition, d0j4DaGgKF());
            // Both the root and the parent UID are set to the database's UID.
            view.RootUID = (view.ParentUID = databaseModel.UID);
            view.Parent = U9F4JWLGai(databaseModel.Name, DbObjectType.Database, null);
            KOa43ItvB5(view, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SqlSecurityMode ParseSecurityMode(string securityType)
        {
            // Only "definer", in any letter case, gives Definer; every other value gives Invoker,
            // and a null value throws.
            if (string.Equals(securityType.ToLowerInvariant(), "definer"))
            {
                return SqlSecurityMode.Definer;
            }
            return SqlSecurityMode.Invoker;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasAnsiQuotes(string sqlMode)
        {
            // A plain substring match: "STRICT_TRANS_TABLES,ANSI_QUOTES" gives true, while null or
            // empty gives false.
            return !string.IsNullOrEmpty(sqlMode) && !(sqlMode.ToLower(CultureInfo.InvariantCulture).IndexOf("ansi_quotes") < 0);
        }
    }
}

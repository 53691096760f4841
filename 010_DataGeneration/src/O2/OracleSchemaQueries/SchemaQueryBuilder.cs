/*
 * Builds Oracle data-dictionary SQL that lists tables, views, materialized views, schemas and
 * their columns. BuildSchemaQuery uses the user_* views when schemaType equals its default value.
 * Otherwise it uses the dba_* views when the server's HasDbaPrivileges property is true, and the
 * all_* views when it is not. Each builder escapes the schema name and substitutes it for {0`;
 * text without that placeholder comes back unchanged. An unknown object kind yields an empty
 * string.
 */
namespace OracleSchemaQueries
{
    using Devart.SytaTor;
    using System;
    using System.Runtime.CompilerServices;

    internal static class SchemaQueryBuilder
    {
        /// <summary>
        /// HasDbaPrivileges is fetched through GetProperty and unboxed to bool, so a null or
        /// non-boolean result throws here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildSchemaQuery(string objectKind, IServerInformation serverInformation, SchemaType schemaType, string schemaName = null) => 
            (schemaType != default(SchemaType)) ? (((bool) serverInformation.GetProperty("HasDbaPrivileges", new object[0])) ? BuildDbaQuery(objectKind, serverInformation.ServerVersionNumber, schemaName) : BuildAllObjectsQuery(objectKind, serverInformation.ServerVersionNumber, schemaName)) : BuildUserQuery(objectKind, serverInformation.ServerVersionNumber, (bool) serverInformation.GetProperty("HasDbaPrivileges", new object[0]), schemaName);

        /// <summary>
        /// Doubles each single quote so the name can sit inside a SQL string literal, for example
        /// O'BRIEN becomes O''BRIEN. Null stays null, and string.Format then substitutes an empty
        /// string for it.
        /// </summary>
        private static string EscapeLiteral(string value) => 
            (value == null) ? null : value.Replace("'", "''");

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildUserQuery(string objectKind, int serverVersion, bool hasDbaPrivileges, string schemaName)
        {
            // Among the user queries, only the materialized-view column query contains {0}, so
            // this is the only one where the escaped name has any effect.
            string owner = EscapeLiteral(schemaName);
            switch (objectKind)
            {
                case "Table":
                    // Lists the connected user's relational and object tables, joined to
                    // user_objects so only TABLE entries remain. Names starting with BIN$ or
                    // MLOG$_BIN$ and rows with an iot_name set are excluded.
                    return string.Format("SELECT \r\n  t.*\r\nFROM\r\n  (SELECT\r\n    table_name, iot_name\r\n  FROM user_tables\r\n  UNION ALL\r\n  SELECT\r\n    table_name, iot_name\r\n  FROM user_object_tables\r\n  ) t,\r\n  user_objects o\r\nWHERE\r\n  o.object_type = 'TABLE'\r\n  AND o.object_name = t.table_name\r\n  AND t.table_name NOT LIKE 'BIN$%'\r\n  AND t.table_name NOT LIKE 'MLOG$_BIN$%'\r\n  AND t.iot_name IS NULL\r\nORDER BY\r\n  t.table_name", owner);

                case "View":
                    // Joins user_views to user_objects by name so only VIEW objects are listed,
                    // skipping BIN$ names. This text is returned as a literal without
                    // string.Format.
                    return "SELECT o.object_name \r\nFROM user_views v INNER join user_objects o ON o.object_name = v.view_name\r\nAND o.object_type = 'VIEW'\r\nAND v.VIEW_NAME NOT LIKE 'BIN$%' \r\nORDER BY\r\no.object_name";

                case "MaterializedView":
                    // The LEFT JOIN keeps objects typed MATERIALIZED VIEW or UNDEFINED. Because
                    // NOT LIKE on a NULL v.mview_name is not true, objects with no user_mviews
                    // match are filtered out.
                    return string.Format("SELECT\r\n  o.object_name\r\nFROM \r\n  user_objects o\r\n  LEFT JOIN user_mviews v ON o.object_name = v.mview_name  \r\nWHERE\r\n  (o.object_type = 'MATERIALIZED VIEW' OR o.object_type = 'UNDEFINED') \r\n  AND v.mview_name not like 'BIN$%'  \r\nORDER BY\r\n  o.object_name", owner);

                case "Schema":
                    // Returns the current user's name only when that user owns at least one
                    // object; otherwise the query returns no rows.
                    return string.Format("SELECT u.username\r\nFROM  user_users u\r\nWHERE EXISTS (SELECT 1 FROM user_objects o)", owner);

                case "Columns of Table":
                    // Reads user_tab_cols joined to user_all_tables by name, dropping hidden
                    // columns and the same excluded table names. Rows are ordered by table,
                    // column_id, then name, so each table's columns arrive together in position
                    // order.
                    return string.Format("SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER, cols.HIDDEN_COLUMN,\r\n  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE, cols.DATA_DEFAULT, \r\n  t.NESTED, cols.DATA_TYPE_MOD, cols.VIRTUAL_COLUMN\r\nFROM\r\n  user_all_tables t,\r\n  user_tab_cols cols\r\nWHERE\r\n  t.table_name NOT LIKE 'BIN$%'\r\n  AND t.table_name NOT LIKE 'MLOG$_BIN$%'\r\n  AND t.table_name != '_NEXT_OBJECT'\r\n  AND t.table_name != '_default_auditing_options_'\r\n  AND t.iot_name IS NULL\r\n  AND t.table_name = cols.table_name\r\n  AND cols.HIDDEN_COLUMN != 'YES'\r\nORDER BY \r\n  cols.table_name,\r\n  cols.column_id,\r\n  cols.column_name", owner);

                case "Columns of View":
                    // Uses the same ordering for views with fewer attributes: there is no type
                    // owner, hidden flag, default or virtual flag.
                    return string.Format("SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE,\r\ncols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE \r\nFROM\r\n  user_views v,\r\n  user_tab_cols cols\r\nWHERE  \r\n  v.VIEW_NAME NOT LIKE 'BIN$%'\r\n  AND v.VIEW_NAME NOT LIKE 'MLOG$_BIN$%'\r\n  AND v.VIEW_NAME != '_NEXT_OBJECT'\r\n  AND v.VIEW_NAME != '_default_auditing_options_'  \r\n  AND v.VIEW_NAME = cols.table_name\r\nORDER BY \r\n  cols.table_name,\r\n  cols.column_id,\r\n  cols.column_name", owner);

                case "Columns of Materialized View":
                    // v.OWNER is compared to the escaped schema name. Since that filter sits on
                    // the left-joined user_mviews, columns of tables without a materialized view
                    // entry drop out. Ordering is by table and column name, not column_id.
                    return string.Format("SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER,\r\n  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE\r\n  FROM user_TAB_COLS cols\r\n  LEFT JOIN user_mviews v ON cols.TABLE_NAME = v.mview_name\r\n  WHERE v.OWNER = '{0}' AND v.mview_name not like 'BIN$%'\r\nORDER BY \r\n  cols.table_name,\r\n  cols.column_name", owner);
            }
            // Kinds not handled above give an empty string rather than an exception.
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildAllObjectsQuery(string objectKind, int serverVersion, string schemaName)
        {
            // Every all_* query below filters on owner = '{0}' except Schema, which lists every
            // owner.
            string owner = EscapeLiteral(schemaName);
            switch (objectKind)
            {
                case "Table":
                    // This is the user table list read from all_tables and all_object_tables
                    // instead. It joins all_objects on both owner and name, so same-named tables
                    // in different schemas do not cross-match.
                    return string.Format("SELECT \r\n  t.*\r\nFROM\r\n  (SELECT\r\n    owner, table_name, iot_name\r\n  FROM all_tables\r\n  UNION ALL\r\n  SELECT\r\n    owner, table_name, iot_name\r\n  FROM all_object_tables\r\n  ) t,\r\n  all_objects o\r\n  \r\nWHERE\r\n  o.object_type = 'TABLE'\r\n  AND o.owner = t.owner\r\n  AND o.object_name = t.table_name\r\n  AND o.owner = '{0}'\r\n  AND t.table_name NOT LIKE 'BIN$%'\r\n  AND t.table_name NOT LIKE 'MLOG$_BIN$%'\r\n  AND t.iot_name IS NULL\r\nORDER BY\r\n  t.table_name", owner);

                case "View":
                    return string.Format("SELECT v.view_name as object_name \r\nFROM all_views v  \r\nWHERE v.owner = '{0}' AND v.VIEW_NAME NOT LIKE 'BIN$%'  \r\nORDER BY v.view_name", owner);

                case "MaterializedView":
                    // Joins all_mviews on owner and name. As in the user query, the NOT LIKE test
                    // on v.mview_name drops objects with no all_mviews row.
                    return string.Format("SELECT\r\n  o.object_name\r\nFROM \r\n  all_objects o\r\n  LEFT JOIN all_mviews v ON o.owner = v.owner AND o.object_name = v.mview_name\r\nWHERE\r\n  (o.object_type = 'MATERIALIZED VIEW' OR o.object_type = 'UNDEFINED') \r\n  AND v.mview_name not like 'BIN$%'\r\n  AND o.OWNER = '{0}'\r\nORDER BY\r\n  o.object_name", owner);

                case "Schema":
                    // Lists users who own at least one visible object plus a literal PUBLIC row,
                    // sorted by the first column; the schema name is not placed in this text.
                    return string.Format("SELECT u.username\r\nFROM all_users u\r\nWHERE EXISTS (SELECT 1 FROM all_objects o WHERE o.owner = u.username )\r\nUNION ALL\r\nSELECT 'PUBLIC'\r\nFROM dual\r\nORDER BY 1", owner);

                case "Columns of Table":
                    // Owner is matched on both sides of the join, so columns of another schema's
                    // same-named table are not mixed in.
                    return string.Format("SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER, cols.HIDDEN_COLUMN,\r\n  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE, cols.DATA_DEFAULT, \r\n  t.NESTED, cols.DATA_TYPE_MOD, cols.VIRTUAL_COLUMN\r\nFROM\r\n  all_all_tables t,\r\n  all_tab_cols cols\r\nWHERE\r\n  t.owner = '{0}'\r\n  AND t.table_name NOT LIKE 'BIN$%'\r\n  AND t.table_name NOT LIKE 'MLOG$_BIN$%'\r\n  AND t.table_name != '_NEXT_OBJECT'\r\n  AND t.table_name != '_default_auditing_options_'\r\n  AND t.iot_name IS NULL\r\n  AND t.owner = cols.owner\r\n  AND t.table_name = cols.table_name\r\n  AND cols.HIDDEN_COLUMN != 'YES'\r\nORDER BY \r\n  cols.table_name,\r\n  cols.column_id,\r\n  cols.column_name", owner);

                case "Columns of View":
                    return string.Format("SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE,\r\ncols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE \r\nFROM\r\n  all_views v,\r\n  all_tab_cols cols\r\nWHERE\r\n  v.owner = '{0}'\r\n  AND v.VIEW_NAME NOT LIKE 'BIN$%'\r\n  AND v.VIEW_NAME NOT LIKE 'MLOG$_BIN$%'\r\n  AND v.VIEW_NAME != '_NEXT_OBJECT'\r\n  AND v.VIEW_NAME != '_default_auditing_options_'\r\n  AND v.owner = cols.owner\r\n  AND v.VIEW_NAME = cols.table_name\r\nORDER BY \r\n  cols.table_name,\r\n  cols.column_id,\r\n  cols.column_name", owner);

                case "Columns of Materialized View":
                    // Ordered by table and column name only, whereas the table and view column
                    // queries order by column_id first.
                    return string.Format("SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER,\r\n  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE\r\n  FROM ALL_TAB_COLS cols\r\n  LEFT JOIN all_mviews v ON cols.owner = v.owner AND cols.TABLE_NAME = v.mview_name\r\n  WHERE v.OWNER = '{0}' AND v.mview_name not like 'BIN$%'\r\nORDER BY \r\n  cols.table_name,\r\n  cols.column_name", owner);
            }
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildDbaQuery(string objectKind, int serverVersion, string schemaName)
        {
            // Builds the same query shapes as the all_* builder but over dba_* views, with the
            // escaped name placed into every query except Schema.
            string owner = EscapeLiteral(schemaName);
            switch (objectKind)
            {
                case "Table":
                    // Tables come from dba_tables and dba_object_tables but are joined to
                    // all_objects, so a table is listed only if all_objects also shows it.
                    return string.Format("SELECT \r\n  t.*\r\nFROM \r\n  (SELECT\r\n    owner, table_name, iot_name\r\n  FROM dba_tables\r\n  UNION ALL\r\n  SELECT\r\n    owner, table_name, iot_name\r\n  FROM dba_object_tables\r\n  ) t,\r\n  all_objects o\r\nWHERE\r\n  o.object_type = 'TABLE'\r\n  AND o.owner = t.owner\r\n  AND o.object_name = t.table_name\r\n  AND o.owner = '{0}'\r\n  AND t.table_name NOT LIKE 'BIN$%'\r\n  AND t.table_name NOT LIKE 'MLOG$_BIN$%'\r\n  AND t.iot_name IS NULL\r\nORDER BY \r\n  t.table_name", owner);

                case "View":
                    return string.Format("SELECT v.view_name as object_name\r\nFROM dba_views v  \r\nWHERE v.owner = '{0}' AND v.VIEW_NAME NOT LIKE 'BIN$%'  \r\nORDER BY v.view_name", owner);

                case "MaterializedView":
                    return string.Format("SELECT\r\n  o.object_name\r\nFROM \r\n  dba_objects o\r\n  LEFT JOIN dba_mviews v ON o.owner = v.owner AND o.object_name = v.mview_name  \r\nWHERE\r\n  (o.object_type = 'MATERIALIZED VIEW' OR o.object_type = 'UNDEFINED') \r\n  AND v.mview_name not like 'BIN$%'\r\n  AND o.OWNER = '{0}'\r\nORDER BY\r\n  o.object_name", owner);

                case "Columns of Table":
                    return string.Format("SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER, cols.HIDDEN_COLUMN,\r\n  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE, cols.DATA_DEFAULT, \r\n  t.NESTED, cols.DATA_TYPE_MOD, cols.VIRTUAL_COLUMN\r\nFROM\r\n  dba_all_tables t,\r\n  dba_tab_cols cols\r\nWHERE\r\n  t.owner = '{0}'\r\n  AND t.table_name NOT LIKE 'BIN$%'\r\n  AND t.table_name NOT LIKE 'MLOG$_BIN$%'\r\n  AND t.table_name != '_NEXT_OBJECT'\r\n  AND t.table_name != '_default_auditing_options_'\r\n  AND t.iot_name IS NULL\r\n  AND t.owner = cols.owner\r\n  AND t.table_name = cols.table_name\r\n  AND cols.HIDDEN_COLUMN != 'YES'\r\nORDER BY \r\n  cols.table_name,\r\n  cols.column_id,\r\n  cols.column_name", owner);

                case "Columns of View":
                    return string.Format("SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE,\r\ncols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE \r\nFROM\r\n  dba_views v,\r\n  dba_tab_cols cols\r\nWHERE\r\n  v.owner = '{0}'\r\n  AND v.VIEW_NAME NOT LIKE 'BIN$%'\r\n  AND v.VIEW_NAME NOT LIKE 'MLOG$_BIN$%'\r\n  AND v.VIEW_NAME != '_NEXT_OBJECT'\r\n  AND v.VIEW_NAME != '_default_auditing_options_'\r\n  AND v.owner = cols.owner\r\n  AND v.VIEW_NAME = cols.table_name\r\nORDER BY \r\n  cols.table_name,\r\n  cols.column_id,\r\n  cols.column_name", owner);

                case "Schema":
                    // Uses the same shape as the all_* schema list, drawn from dba_users and
                    // dba_objects, with a literal PUBLIC row added.
                    return string.Format("SELECT u.username\r\nFROM dba_users u\r\nWHERE EXISTS (SELECT 1 FROM dba_objects o WHERE o.owner = u.username )\r\nUNION ALL\r\nSELECT 'PUBLIC'\r\nFROM dual\r\nORDER BY 1", owner);

                case "Columns of Materialized View":
                    return string.Format("SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER,\r\n  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE\r\n  FROM DBA_TAB_COLS cols\r\n  LEFT JOIN dba_mviews v ON cols.owner = v.owner AND cols.TABLE_NAME = v.mview_name\r\n  WHERE v.OWNER = '{0}' AND v.mview_name not like 'BIN$%'\r\nORDER BY \r\n  cols.table_name,\r\n  cols.column_name", owner);
            }
            // Any kind not matched above, including misspelled names, yields an empty string.
            return string.Empty;
        }
    }
}

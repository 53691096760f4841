/*
 * Builds the text of Oracle data-dictionary queries that list tables, views, materialized views,
 * schemas and the columns of each object kind. GetQuery is the only entry point: it escapes the
 * schema name, then hands off to one of three private builders, which read the DBA, ALL or USER
 * dictionary views. The three builders answer the same seven object-kind strings with matching
 * query shapes, so callers get similar result columns from any branch. An unrecognised kind yields
 * an empty string instead of an exception.
 */
using System;
using Devart.SytaTor;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal static class OracleMetadataQueries
    {
        /// <summary>
        /// Returns SQL text only and does not run it; objectKind is matched case-sensitively
        /// against the exact case labels in the builders, so "table" gives an empty string.
        /// </summary>
        public static string GetQuery(string objectKind, IServerInformation serverInfo, SchemaType schemaType, string schemaName = null)
        {
            // Doubling each single quote keeps the name inside the quoted literals that the
            // builders interpolate, e.g. O'Brien becomes O''Brien; a null name stays null.
            string escapedSchemaName = schemaName?.Replace("'", "''");

            // DBA privileges take priority over schemaType, so a privileged session always gets
            // the dba_* queries, even when the current schema was asked for.
            if ((bool)serverInfo.GetProperty("HasDbaPrivileges"))
            {
                return GetDbaQuery(objectKind, serverInfo.ServerVersionNumber, escapedSchemaName);
            }

            // Without DBA privileges, the current schema is read through the user_* views, which
            // need no owner filter.
            if (schemaType == SchemaType.Current)
            {
                // At this point the HasDbaPrivileges property is false, because a true value has
                // already returned above.
                return GetCurrentUserQuery(objectKind, serverInfo.ServerVersionNumber, (bool)serverInfo.GetProperty("HasDbaPrivileges"), escapedSchemaName);
            }

            // Any other schema type falls back to the all_* views, filtered by owner.
            return GetAllObjectsQuery(objectKind, serverInfo.ServerVersionNumber, escapedSchemaName);
        }

        /// <summary>
        /// Queries the user_* views, so most results are implicitly limited to objects owned by the
        /// connected user.
        /// </summary>
        private static string GetCurrentUserQuery(string objectKind, int serverVersion, bool hasDbaPrivileges, string schemaName)
        {
            switch (objectKind)
            {
                // Relational tables and object tables are merged with UNION ALL. The join to
                // user_objects keeps only names registered as TABLE objects. The filters drop
                // recycle-bin names (BIN$...), their materialized-view logs, and rows whose
                // iot_name is set.
                case "Table":
                    return $@"SELECT 
  t.*
FROM
  (SELECT
    table_name, iot_name
  FROM user_tables
  UNION ALL
  SELECT
    table_name, iot_name
  FROM user_object_tables
  ) t,
  user_objects o
WHERE
  o.object_type = 'TABLE'
  AND o.object_name = t.table_name
  AND t.table_name NOT LIKE 'BIN$%'
  AND t.table_name NOT LIKE 'MLOG$_BIN$%'
  AND t.iot_name IS NULL
ORDER BY
  t.table_name";
                // Returns a single object_name column, so the view list has the same shape as the
                // materialized-view list.
                case "View":
                    return @"SELECT o.object_name 
FROM user_views v INNER join user_objects o ON o.object_name = v.view_name
AND o.object_type = 'VIEW'
AND v.VIEW_NAME NOT LIKE 'BIN$%' 
ORDER BY
o.object_name";
                // The NOT LIKE test on v.mview_name is unknown for a NULL, so objects with no
                // matching user_mviews row are dropped despite the LEFT JOIN.
                case "MaterializedView":
                    return $@"SELECT
  o.object_name
FROM 
  user_objects o
  LEFT JOIN user_mviews v ON o.object_name = v.mview_name  
WHERE
  (o.object_type = 'MATERIALIZED VIEW' OR o.object_type = 'UNDEFINED') 
  AND v.mview_name not like 'BIN$%'  
ORDER BY
  o.object_name";
                // Yields the current username only when the user owns at least one object;
                // otherwise the result is empty.
                case "Schema":
                    return $@"SELECT u.username
FROM  user_users u
WHERE EXISTS (SELECT 1 FROM user_objects o)";
                // Hidden columns and internal table names are excluded. Ordering by column_id
                // lists each table's columns in definition order, and column_name breaks any ties.
                case "Columns of Table":
                    return $@"SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER, cols.HIDDEN_COLUMN,
  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE, cols.DATA_DEFAULT, 
  t.NESTED, cols.DATA_TYPE_MOD, cols.VIRTUAL_COLUMN
FROM
  user_all_tables t,
  user_tab_cols cols
WHERE
  t.table_name NOT LIKE 'BIN$%'
  AND t.table_name NOT LIKE 'MLOG$_BIN$%'
  AND t.table_name != '_NEXT_OBJECT'
  AND t.table_name != '_default_auditing_options_'
  AND t.iot_name IS NULL
  AND t.table_name = cols.table_name
  AND cols.HIDDEN_COLUMN != 'YES'
ORDER BY 
  cols.table_name,
  cols.column_id,
  cols.column_name";
                // Selects fewer attributes than the table-column query: there is no owner type,
                // default, virtual flag or nested flag.
                case "Columns of View":
                    return $@"SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE,
cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE 
FROM
  user_views v,
  user_tab_cols cols
WHERE  
  v.VIEW_NAME NOT LIKE 'BIN$%'
  AND v.VIEW_NAME NOT LIKE 'MLOG$_BIN$%'
  AND v.VIEW_NAME != '_NEXT_OBJECT'
  AND v.VIEW_NAME != '_default_auditing_options_'  
  AND v.VIEW_NAME = cols.table_name
ORDER BY 
  cols.table_name,
  cols.column_id,
  cols.column_name";
                // Unlike the other user_* queries, this one filters on the owner taken from
                // schemaName. Rows are ordered by column name, not by column_id.
                case "Columns of Materialized View":
                    return $@"SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER,
  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE
  FROM user_TAB_COLS cols
  LEFT JOIN user_mviews v ON cols.TABLE_NAME = v.mview_name
  WHERE v.OWNER = '{schemaName}' AND v.mview_name not like 'BIN$%'
ORDER BY 
  cols.table_name,
  cols.column_name";
            }

            // Reached for any unmatched objectKind; callers receive empty SQL text.
            return string.Empty;
        }

        /// <summary>
        /// Same seven kinds as the user_* builder, but every query except Schema restricts rows to
        /// the escaped schemaName through an owner predicate.
        /// </summary>
        private static string GetAllObjectsQuery(string objectKind, int serverVersion, string schemaName)
        {
            switch (objectKind)
            {
                // Owner appears in both the join and the filter, so that same-named tables in
                // different schemas cannot pair up.
                case "Table":
                    return $@"SELECT 
  t.*
FROM
  (SELECT
    owner, table_name, iot_name
  FROM all_tables
  UNION ALL
  SELECT
    owner, table_name, iot_name
  FROM all_object_tables
  ) t,
  all_objects o
  
WHERE
  o.object_type = 'TABLE'
  AND o.owner = t.owner
  AND o.object_name = t.table_name
  AND o.owner = '{schemaName}'
  AND t.table_name NOT LIKE 'BIN$%'
  AND t.table_name NOT LIKE 'MLOG$_BIN$%'
  AND t.iot_name IS NULL
ORDER BY
  t.table_name";
                // Reads all_views directly, without the objects join used in the user_* variant.
                case "View":
                    return $@"SELECT v.view_name as object_name 
FROM all_views v  
WHERE v.owner = '{schemaName}' AND v.VIEW_NAME NOT LIKE 'BIN$%'  
ORDER BY v.view_name";
                case "MaterializedView":
                    return $@"SELECT
  o.object_name
FROM 
  all_objects o
  LEFT JOIN all_mviews v ON o.owner = v.owner AND o.object_name = v.mview_name
WHERE
  (o.object_type = 'MATERIALIZED VIEW' OR o.object_type = 'UNDEFINED') 
  AND v.mview_name not like 'BIN$%'
  AND o.OWNER = '{schemaName}'
ORDER BY
  o.object_name";
                // Lists every user that owns at least one visible object, appends the literal
                // PUBLIC, and sorts the combined list by its first column.
                case "Schema":
                    return $@"SELECT u.username
FROM all_users u
WHERE EXISTS (SELECT 1 FROM all_objects o WHERE o.owner = u.username )
UNION ALL
SELECT 'PUBLIC'
FROM ""PUBLIC"".dual
ORDER BY 1";
                // The cols.owner join keeps columns from a same-named table in another schema out
                // of the result.
                case "Columns of Table":
                    return $@"SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER, cols.HIDDEN_COLUMN,
  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE, cols.DATA_DEFAULT, 
  t.NESTED, cols.DATA_TYPE_MOD, cols.VIRTUAL_COLUMN
FROM
  all_all_tables t,
  all_tab_cols cols
WHERE
  t.owner = '{schemaName}'
  AND t.table_name NOT LIKE 'BIN$%'
  AND t.table_name NOT LIKE 'MLOG$_BIN$%'
  AND t.table_name != '_NEXT_OBJECT'
  AND t.table_name != '_default_auditing_options_'
  AND t.iot_name IS NULL
  AND t.owner = cols.owner
  AND t.table_name = cols.table_name
  AND cols.HIDDEN_COLUMN != 'YES'
ORDER BY 
  cols.table_name,
  cols.column_id,
  cols.column_name";
                case "Columns of View":
                    return $@"SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE,
cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE 
FROM
  all_views v,
  all_tab_cols cols
WHERE
  v.owner = '{schemaName}'
  AND v.VIEW_NAME NOT LIKE 'BIN$%'
  AND v.VIEW_NAME NOT LIKE 'MLOG$_BIN$%'
  AND v.VIEW_NAME != '_NEXT_OBJECT'
  AND v.VIEW_NAME != '_default_auditing_options_'
  AND v.owner = cols.owner
  AND v.VIEW_NAME = cols.table_name
ORDER BY 
  cols.table_name,
  cols.column_id,
  cols.column_name";
                // Ordering is by column name only, as in the user_* variant.
                case "Columns of Materialized View":
                    return $@"SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER,
  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE
  FROM ALL_TAB_COLS cols
  LEFT JOIN all_mviews v ON cols.owner = v.owner AND cols.TABLE_NAME = v.mview_name
  WHERE v.OWNER = '{schemaName}' AND v.mview_name not like 'BIN$%'
ORDER BY 
  cols.table_name,
  cols.column_name";
            }

            // Unknown kinds return empty SQL text here as well.
            return string.Empty;
        }

        /// <summary>
        /// Reads the dba_* views, which can see objects that the all_* views do not expose to the
        /// session.
        /// </summary>
        private static string GetDbaQuery(string objectKind, int serverVersion, string schemaName)
        {
            switch (objectKind)
            {
                // The table names come from dba_tables and dba_object_tables, but they are joined
                // against all_objects, so only tables also listed there are returned.
                case "Table":
                    return $@"SELECT 
  t.*
FROM 
  (SELECT
    owner, table_name, iot_name
  FROM dba_tables
  UNION ALL
  SELECT
    owner, table_name, iot_name
  FROM dba_object_tables
  ) t,
  all_objects o
WHERE
  o.object_type = 'TABLE'
  AND o.owner = t.owner
  AND o.object_name = t.table_name
  AND o.owner = '{schemaName}'
  AND t.table_name NOT LIKE 'BIN$%'
  AND t.table_name NOT LIKE 'MLOG$_BIN$%'
  AND t.iot_name IS NULL
ORDER BY 
  t.table_name";
                case "View":
                    return $@"SELECT v.view_name as object_name
FROM dba_views v  
WHERE v.owner = '{schemaName}' AND v.VIEW_NAME NOT LIKE 'BIN$%'  
ORDER BY v.view_name";
                case "MaterializedView":
                    return $@"SELECT
  o.object_name
FROM 
  dba_objects o
  LEFT JOIN dba_mviews v ON o.owner = v.owner AND o.object_name = v.mview_name  
WHERE
  (o.object_type = 'MATERIALIZED VIEW' OR o.object_type = 'UNDEFINED') 
  AND v.mview_name not like 'BIN$%'
  AND o.OWNER = '{schemaName}'
ORDER BY
  o.object_name";
                case "Columns of Table":
                    return $@"SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER, cols.HIDDEN_COLUMN,
  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE, cols.DATA_DEFAULT, 
  t.NESTED, cols.DATA_TYPE_MOD, cols.VIRTUAL_COLUMN
FROM
  dba_all_tables t,
  dba_tab_cols cols
WHERE
  t.owner = '{schemaName}'
  AND t.table_name NOT LIKE 'BIN$%'
  AND t.table_name NOT LIKE 'MLOG$_BIN$%'
  AND t.table_name != '_NEXT_OBJECT'
  AND t.table_name != '_default_auditing_options_'
  AND t.iot_name IS NULL
  AND t.owner = cols.owner
  AND t.table_name = cols.table_name
  AND cols.HIDDEN_COLUMN != 'YES'
ORDER BY 
  cols.table_name,
  cols.column_id,
  cols.column_name";
                case "Columns of View":
                    return $@"SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE,
cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE 
FROM
  dba_views v,
  dba_tab_cols cols
WHERE
  v.owner = '{schemaName}'
  AND v.VIEW_NAME NOT LIKE 'BIN$%'
  AND v.VIEW_NAME NOT LIKE 'MLOG$_BIN$%'
  AND v.VIEW_NAME != '_NEXT_OBJECT'
  AND v.VIEW_NAME != '_default_auditing_options_'
  AND v.owner = cols.owner
  AND v.VIEW_NAME = cols.table_name
ORDER BY 
  cols.table_name,
  cols.column_id,
  cols.column_name";
                // Same shape as the all_* schema query, with users and owned objects taken from
                // dba_users and dba_objects.
                case "Schema":
                    return $@"SELECT u.username
FROM dba_users u
WHERE EXISTS (SELECT 1 FROM dba_objects o WHERE o.owner = u.username )
UNION ALL
SELECT 'PUBLIC'
FROM ""PUBLIC"".dual
ORDER BY 1";
                case "Columns of Materialized View":
                    return $@"SELECT cols.TABLE_NAME, cols.COLUMN_NAME, cols.DATA_TYPE, cols.DATA_TYPE_OWNER,
  cols.CHAR_LENGTH, cols.DATA_LENGTH, cols.DATA_PRECISION, cols.DATA_SCALE, cols.CHAR_USED, cols.NULLABLE
  FROM DBA_TAB_COLS cols
  LEFT JOIN dba_mviews v ON cols.owner = v.owner AND cols.TABLE_NAME = v.mview_name
  WHERE v.OWNER = '{schemaName}' AND v.mview_name not like 'BIN$%'
ORDER BY 
  cols.table_name,
  cols.column_name";
            }

            // Unknown kinds return empty SQL text here as well.
            return string.Empty;
        }
    }
}

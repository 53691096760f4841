-- PostgreSQL stands in for the Oracle server: the Oracle data-dictionary views that the project's metadata queries read,
-- over information_schema and pg_catalog, with only the columns those queries read. A schema is a PostgreSQL schema;
-- PostgreSQL types are reported under their Oracle names. Run once in the test database; the database's search_path
-- must end with sys (see .ci/run). user_* views show the current schema.
CREATE SCHEMA IF NOT EXISTS sys;
CREATE SCHEMA IF NOT EXISTS "PUBLIC";

CREATE OR REPLACE VIEW sys.dual AS SELECT 'X'::varchar(1) AS dummy;
CREATE OR REPLACE VIEW "PUBLIC".dual AS SELECT 'X'::varchar(1) AS dummy;

CREATE OR REPLACE FUNCTION sys.nvl(anycompatible, anycompatible) RETURNS anycompatible
  LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';

CREATE OR REPLACE FUNCTION sys.to_timestamp_tz(text, text) RETURNS timestamptz
  LANGUAGE sql IMMUTABLE AS 'SELECT $1::timestamptz';

CREATE OR REPLACE FUNCTION sys.hextoraw(text) RETURNS bytea
  LANGUAGE sql IMMUTABLE AS 'SELECT decode($1, ''hex'')';

CREATE TABLE IF NOT EXISTS sys.all_directories (directory_name varchar(128), directory_path varchar(4000));

CREATE OR REPLACE VIEW sys.all_objects AS
  SELECT n.nspname::varchar AS owner, c.relname::varchar AS object_name,
    CASE c.relkind WHEN 'v' THEN 'VIEW' WHEN 'm' THEN 'MATERIALIZED VIEW' ELSE 'TABLE' END::varchar AS object_type
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE c.relkind IN ('r', 'p', 'v', 'm')
    AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'sys', 'PUBLIC') AND n.nspname NOT LIKE 'pg\_%';

CREATE OR REPLACE VIEW sys.all_tables AS
  SELECT owner, object_name AS table_name, NULL::varchar AS iot_name, 'NO'::varchar AS nested
  FROM sys.all_objects WHERE object_type = 'TABLE';

CREATE OR REPLACE VIEW sys.all_object_tables AS
  SELECT owner, table_name, iot_name FROM sys.all_tables WHERE false;

CREATE OR REPLACE VIEW sys.all_all_tables AS SELECT * FROM sys.all_tables;

CREATE OR REPLACE VIEW sys.all_views AS
  SELECT owner, object_name AS view_name FROM sys.all_objects WHERE object_type = 'VIEW';

CREATE OR REPLACE VIEW sys.all_mviews AS
  SELECT owner, object_name AS mview_name FROM sys.all_objects WHERE object_type = 'MATERIALIZED VIEW';

CREATE OR REPLACE VIEW sys.all_users AS
  SELECT n.nspname::varchar AS username FROM pg_namespace n
  WHERE n.nspname NOT IN ('pg_catalog', 'information_schema', 'sys', 'PUBLIC') AND n.nspname NOT LIKE 'pg\_%';

CREATE OR REPLACE VIEW sys.all_tab_cols AS
  SELECT n.nspname::varchar AS owner, c.relname::varchar AS table_name, a.attname::varchar AS column_name,
    (CASE
      WHEN t.typname = 'numeric' AND a.atttypmod > 0 THEN 'NUMBER'
      WHEN t.typname = 'numeric' THEN 'NUMBER'
      WHEN t.typname IN ('int2', 'int4', 'int8') THEN 'NUMBER'
      WHEN t.typname = 'float4' THEN 'BINARY_FLOAT'
      WHEN t.typname = 'float8' THEN 'BINARY_DOUBLE'
      WHEN t.typname = 'varchar' THEN 'VARCHAR2'
      WHEN t.typname = 'bpchar' THEN 'CHAR'
      WHEN t.typname = 'text' THEN 'CLOB'
      WHEN t.typname = 'bytea' THEN 'BLOB'
      WHEN t.typname = 'date' THEN 'DATE'
      WHEN t.typname = 'timestamp' AND a.atttypmod = 0 THEN 'DATE'
      WHEN t.typname = 'timestamp' THEN 'TIMESTAMP(' || CASE WHEN a.atttypmod < 0 THEN 6 ELSE a.atttypmod END || ')'
      WHEN t.typname = 'timestamptz' THEN 'TIMESTAMP(' || CASE WHEN a.atttypmod < 0 THEN 6 ELSE a.atttypmod END || ') WITH TIME ZONE'
      WHEN t.typname = 'interval' AND format_type(a.atttypid, a.atttypmod) LIKE '%year to month%' THEN 'INTERVAL YEAR(9) TO MONTH'
      WHEN t.typname = 'interval' THEN 'INTERVAL DAY(9) TO SECOND(' || CASE WHEN a.atttypmod < 0 OR a.atttypmod & 65535 = 65535 THEN 6 ELSE a.atttypmod & 65535 END || ')'
      ELSE upper(t.typname)
    END)::varchar AS data_type,
    ''::varchar AS data_type_owner,
    NULL::varchar AS data_type_mod,
    'NO'::varchar AS hidden_column,
    (CASE WHEN a.attgenerated <> '' THEN 'YES' ELSE 'NO' END)::varchar AS virtual_column,
    (CASE WHEN t.typname IN ('varchar', 'bpchar') AND a.atttypmod > 4 THEN a.atttypmod - 4 ELSE 0 END)::integer AS char_length,
    (CASE
      WHEN t.typname IN ('varchar', 'bpchar') AND a.atttypmod > 4 THEN a.atttypmod - 4
      WHEN t.typname IN ('numeric', 'int2', 'int4', 'int8') THEN 22
      WHEN t.typname = 'float4' THEN 4
      WHEN t.typname = 'float8' THEN 8
      WHEN t.typname = 'date' OR t.typname = 'timestamp' AND a.atttypmod = 0 THEN 7
      WHEN t.typname = 'timestamp' THEN 11
      WHEN t.typname = 'timestamptz' THEN 13
      WHEN t.typname = 'interval' AND format_type(a.atttypid, a.atttypmod) LIKE '%year to month%' THEN 5
      WHEN t.typname = 'interval' THEN 11
      ELSE 4000
    END)::integer AS data_length,
    (CASE
      WHEN t.typname = 'numeric' AND a.atttypmod > 0 THEN ((a.atttypmod - 4) >> 16) & 65535
      WHEN t.typname = 'int2' THEN 5
      WHEN t.typname = 'int4' THEN 10
      WHEN t.typname = 'int8' THEN 19
      WHEN t.typname = 'interval' THEN 9
    END)::integer AS data_precision,
    (CASE
      WHEN t.typname = 'numeric' AND a.atttypmod > 0 THEN (a.atttypmod - 4) & 65535
      WHEN t.typname IN ('int2', 'int4', 'int8') THEN 0
      WHEN t.typname IN ('timestamp', 'timestamptz') AND a.atttypmod > 0 THEN a.atttypmod
      WHEN t.typname IN ('timestamp', 'timestamptz') AND a.atttypmod < 0 THEN 6
      WHEN t.typname = 'interval' AND format_type(a.atttypid, a.atttypmod) LIKE '%year to month%' THEN 0
      WHEN t.typname = 'interval' THEN CASE WHEN a.atttypmod < 0 OR a.atttypmod & 65535 = 65535 THEN 6 ELSE a.atttypmod & 65535 END
    END)::integer AS data_scale,
    (CASE WHEN t.typname IN ('varchar', 'bpchar') THEN 'C' ELSE '' END)::varchar AS char_used,
    (CASE WHEN a.attnotnull THEN 'N' ELSE 'Y' END)::varchar AS nullable,
    pg_get_expr(d.adbin, d.adrelid)::varchar AS data_default,
    a.attnum::integer AS column_id
  FROM pg_attribute a
    JOIN pg_class c ON c.oid = a.attrelid
    JOIN pg_namespace n ON n.oid = c.relnamespace
    JOIN pg_type t ON t.oid = a.atttypid
    LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum
  WHERE a.attnum > 0 AND NOT a.attisdropped AND c.relkind IN ('r', 'p', 'v', 'm')
    AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'sys', 'PUBLIC') AND n.nspname NOT LIKE 'pg\_%';

CREATE OR REPLACE VIEW sys.all_tab_columns AS SELECT * FROM sys.all_tab_cols;

CREATE OR REPLACE VIEW sys.all_indexes AS
  SELECT n.nspname::varchar AS owner, i.relname::varchar AS index_name, n.nspname::varchar AS table_owner,
    t.relname::varchar AS table_name, (CASE WHEN x.indisunique THEN 'UNIQUE' ELSE 'NONUNIQUE' END)::varchar AS uniqueness
  FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid JOIN pg_class t ON t.oid = x.indrelid
    JOIN pg_namespace n ON n.oid = t.relnamespace
  WHERE n.nspname NOT IN ('pg_catalog', 'information_schema', 'sys', 'PUBLIC') AND n.nspname NOT LIKE 'pg\_%';

CREATE OR REPLACE VIEW sys.all_ind_columns AS
  SELECT n.nspname::varchar AS index_owner, i.relname::varchar AS index_name, n.nspname::varchar AS table_owner,
    t.relname::varchar AS table_name, a.attname::varchar AS column_name, k.ord::numeric AS column_position
  FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid JOIN pg_class t ON t.oid = x.indrelid
    JOIN pg_namespace n ON n.oid = t.relnamespace
    CROSS JOIN LATERAL unnest(x.indkey::int2[]) WITH ORDINALITY AS k(attnum, ord)
    JOIN pg_attribute a ON a.attrelid = t.oid AND a.attnum = k.attnum
  WHERE n.nspname NOT IN ('pg_catalog', 'information_schema', 'sys', 'PUBLIC') AND n.nspname NOT LIKE 'pg\_%';

CREATE OR REPLACE VIEW sys.all_triggers AS
  SELECT trigger_schema::varchar AS owner, trigger_name::varchar AS trigger_name, event_object_schema::varchar AS table_owner,
    event_object_table::varchar AS table_name, string_agg(event_manipulation, ' OR ')::varchar AS triggering_event
  FROM information_schema.triggers GROUP BY trigger_schema, trigger_name, event_object_schema, event_object_table;

CREATE OR REPLACE VIEW sys.all_constraints AS
  SELECT n.nspname::varchar AS owner, c.conname::varchar AS constraint_name,
    (CASE c.contype WHEN 'p' THEN 'P' WHEN 'u' THEN 'U' WHEN 'f' THEN 'R' ELSE 'C' END)::varchar AS constraint_type,
    t.relname::varchar AS table_name, rn.nspname::varchar AS r_owner, rk.conname::varchar AS r_constraint_name
  FROM pg_constraint c JOIN pg_class t ON t.oid = c.conrelid JOIN pg_namespace n ON n.oid = t.relnamespace
    LEFT JOIN pg_constraint rk ON c.contype = 'f' AND rk.conindid = c.conindid AND rk.contype IN ('p', 'u')
    LEFT JOIN pg_namespace rn ON rn.oid = rk.connamespace
  WHERE n.nspname NOT IN ('pg_catalog', 'information_schema', 'sys', 'PUBLIC') AND n.nspname NOT LIKE 'pg\_%';

CREATE OR REPLACE VIEW sys.all_cons_columns AS
  SELECT n.nspname::varchar AS owner, c.conname::varchar AS constraint_name, t.relname::varchar AS table_name,
    a.attname::varchar AS column_name, k.ord::numeric AS position
  FROM pg_constraint c JOIN pg_class t ON t.oid = c.conrelid JOIN pg_namespace n ON n.oid = t.relnamespace
    CROSS JOIN LATERAL unnest(c.conkey) WITH ORDINALITY AS k(attnum, ord)
    JOIN pg_attribute a ON a.attrelid = t.oid AND a.attnum = k.attnum
  WHERE n.nspname NOT IN ('pg_catalog', 'information_schema', 'sys', 'PUBLIC') AND n.nspname NOT LIKE 'pg\_%';

CREATE OR REPLACE VIEW sys.dba_objects AS SELECT * FROM sys.all_objects;
CREATE OR REPLACE VIEW sys.dba_tables AS SELECT * FROM sys.all_tables;
CREATE OR REPLACE VIEW sys.dba_object_tables AS SELECT * FROM sys.all_object_tables;
CREATE OR REPLACE VIEW sys.dba_all_tables AS SELECT * FROM sys.all_all_tables;
CREATE OR REPLACE VIEW sys.dba_views AS SELECT * FROM sys.all_views;
CREATE OR REPLACE VIEW sys.dba_mviews AS SELECT * FROM sys.all_mviews;
CREATE OR REPLACE VIEW sys.dba_users AS SELECT * FROM sys.all_users;
CREATE OR REPLACE VIEW sys.dba_tab_cols AS SELECT * FROM sys.all_tab_cols;
CREATE OR REPLACE VIEW sys.dba_tab_columns AS SELECT * FROM sys.all_tab_cols;

CREATE OR REPLACE VIEW sys.user_objects AS SELECT * FROM sys.all_objects WHERE owner = current_schema();
CREATE OR REPLACE VIEW sys.user_tables AS SELECT * FROM sys.all_tables WHERE owner = current_schema();
CREATE OR REPLACE VIEW sys.user_object_tables AS SELECT * FROM sys.all_object_tables WHERE owner = current_schema();
CREATE OR REPLACE VIEW sys.user_all_tables AS SELECT * FROM sys.all_all_tables WHERE owner = current_schema();
CREATE OR REPLACE VIEW sys.user_views AS SELECT * FROM sys.all_views WHERE owner = current_schema();
CREATE OR REPLACE VIEW sys.user_mviews AS SELECT * FROM sys.all_mviews WHERE owner = current_schema();
CREATE OR REPLACE VIEW sys.user_users AS SELECT current_schema()::varchar AS username;
CREATE OR REPLACE VIEW sys.user_tab_cols AS SELECT * FROM sys.all_tab_cols WHERE owner = current_schema();

GRANT USAGE ON SCHEMA sys, "PUBLIC" TO PUBLIC;
GRANT SELECT ON ALL TABLES IN SCHEMA sys, "PUBLIC" TO PUBLIC;
GRANT INSERT, DELETE ON sys.all_directories TO PUBLIC;

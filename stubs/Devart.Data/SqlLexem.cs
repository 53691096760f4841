// Stand-in for Devart.Common.SqlLexem of Devart.Data (the maker's dotConnect core): the SQL symbols and keywords,
// here the data type words and their attributes.
namespace Devart.Common
{
  public static class SqlLexem
  {
    public static readonly string[] Symbols = { "(", ")", "," };

    public static readonly string[] Keywords =
    {
      "BIGINT", "BINARY", "BIT", "BLOB", "BOOL", "BOOLEAN", "CHAR", "CHARACTER", "DATE", "DATETIME", "DEC", "DECIMAL",
      "DOUBLE", "ENUM", "FIXED", "FLOAT", "GEOMETRY", "GEOMETRYCOLLECTION", "INT", "INTEGER", "JSON", "LINESTRING",
      "LONGBLOB", "LONGTEXT", "MEDIUMBLOB", "MEDIUMINT", "MEDIUMTEXT", "MULTILINESTRING", "MULTIPOINT", "MULTIPOLYGON",
      "NUMERIC", "POINT", "POLYGON", "PRECISION", "REAL", "SET", "SMALLINT", "TEXT", "TIME", "TIMESTAMP", "TINYBLOB",
      "TINYINT", "TINYTEXT", "UNSIGNED", "VARBINARY", "VARCHAR", "YEAR", "ZEROFILL"
    };
  }
}

/*
 * Registers the table-values generator for MySQL across a long list of column types: signed and
 * unsigned integers, float, double and decimal, date, datetime, time, timestamp and year, bit and
 * bool, char, varchar and the text sizes, binary and blob types, json, enum, set and the spatial
 * types. The attribute names the MySQL-specific table-values options type, while the constructor
 * accepts the general DatabaseTableValuesGeneratorOptions. Matching uses ".*" for table and column
 * at Priority 0.
 */
using Devart.Data.MySql;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("polygon")]
    [DgGeneratedType("json")]
    [DgGeneratedType("linestring")]
    [DgGeneratedType("geomcollection")]
    [DgGeneratedType("blob")]
    [DgGeneratedType("date")]
    [DgGeneratedType("point")]
    [DgGeneratedType("timestamp")]
    [DgGeneratedType("bit")]
    [DgGeneratedType("multipoint")]
    [DgGeneratedType("tinyblob")]
    [DgGeneratedType("mediumblob")]
    [DgGeneratedType("longblob")]
    [DgGeneratedType("longtext")]
    [DgGeneratedType("binary")]
    [DgGeneratedType("varbinary")]
    [DgGeneratedType("float")]
    [DgGeneratedType("tinyint")]
    [DgGeneratedType("smallint")]
    [DgGeneratedType("ubigint")]
    [DgGeneratedType("udouble")]
    [DgGeneratedType("double")]
    [DgGeneratedType("bigint")]
    [DgGeneratedType("bool")]
    [DgGeneratedType("geometrycollection")]
    [DgGeneratedType("mediumint")]
    [DgGeneratedType("int")]
    [DgGeneratedType("decimal")]
    [DgOptionsType(typeof(MySqlDatabaseTableValuesGeneratorOptions))]
    [DgGeneratedType("enum")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("set")]
    [DgGeneratedType("geometry")]
    [DgGeneratedType("ufloat")]
    [DgGeneratedType("uint")]
    [DgGeneratedType("udecimal")]
    [DgGeneratedType("umediumint")]
    [DgGeneratedType("utinyint")]
    [DgGeneratedType("usmallint")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("multilinestring")]
    [DgGeneratedType("year")]
    [DgGeneratedType("char")]
    [DgGeneratedType("multipolygon")]
    [DgGeneratedType("text")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("datetime")]
    [DgGeneratedType("time")]
    public class MySqlTableValuesGenerator : TableValuesGenerator
    {
        /// <summary>
        /// Takes DatabaseTableValuesGeneratorOptions rather than the IGeneratorOptions most sibling
        /// generators accept, so whatever constructs this class must supply that type or one
        /// derived from it; the value is passed to the base unchanged.
        /// </summary>
        public MySqlTableValuesGenerator(DatabaseTableValuesGeneratorOptions options)
            : base(options)
        {
        }
    }
}

/*
 * Registers the query-values generator for MySQL across a broad list of column types: signed and
 * unsigned integers, float, double and decimal, date, datetime, time, timestamp and year, bit and
 * bool, char, varchar and the text sizes, binary and blob types, json, enum, set and the spatial
 * types. numeric and unumeric are not listed. Options come from QueryValuesGeneratorOptions, and
 * matching is Priority 0 on any table and column.
 */
using Devart.Data.MySql;
using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("multilinestring")]
    [DgGeneratedType("blob")]
    [DgGeneratedType("ubigint")]
    [DgGeneratedType("umediumint")]
    [DgGeneratedType("uint")]
    [DgGeneratedType("udecimal")]
    [DgGeneratedType("bit")]
    [DgGeneratedType("multipoint")]
    [DgGeneratedType("longblob")]
    [DgGeneratedType("linestring")]
    [DgGeneratedType("decimal")]
    [DgGeneratedType("bool")]
    [DgGeneratedType("bigint")]
    [DgGeneratedType("double")]
    [DgGeneratedType("enum")]
    [DgGeneratedType("float")]
    [DgGeneratedType("smallint")]
    [DgGeneratedType("tinyint")]
    [DgGeneratedType("date")]
    [DgGeneratedType("datetime")]
    [DgGeneratedType("time")]
    [DgGeneratedType("ufloat")]
    [DgGeneratedType("usmallint")]
    [DgGeneratedType("mediumblob")]
    [DgGeneratedType("utinyint")]
    [DgGeneratedType("char")]
    [DgGeneratedType("longtext")]
    [DgGeneratedType("mediumint")]
    [DgGeneratedType("multipolygon")]
    [DgGeneratedType("int")]
    [DgGeneratedType("udouble")]
    [DgGeneratedType("geometrycollection")]
    [DgGeneratedType("geomcollection")]
    [DgGeneratedType("json")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("varbinary")]
    [DgGeneratedType("tinyblob")]
    [DgGeneratedType("geometry")]
    [DgOptionsType(typeof(QueryValuesGeneratorOptions))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("set")]
    [DgGeneratedType("polygon")]
    [DgGeneratedType("binary")]
    [DgGeneratedType("point")]
    [DgGeneratedType("timestamp")]
    [DgGeneratedType("year")]
    public class MySqlQueryValuesGenerator : QueryValuesGenerator
    {
        // The parameter type matches the DgOptionsType attribute exactly, unlike the table-values
        // and text-file generators, whose attributes name MySQL-specific options types that differ
        // from their constructor parameters; the argument is forwarded unchanged.
        public MySqlQueryValuesGenerator(QueryValuesGeneratorOptions options)
            : base(options)
        {
        }
    }
}

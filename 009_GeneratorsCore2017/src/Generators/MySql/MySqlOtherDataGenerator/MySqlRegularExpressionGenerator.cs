/*
 * Registers RegularExpressionGenerator for MySQL numeric, temporal, binary and blob columns, plus
 * enum, set, bit, bool, timestamp and year, using MySQL regular-expression options at Priority 0.
 * char, varchar and the text types are not in its list, whereas the regex-values weighted-list
 * generator does list them, so the two are offered for different sets of columns.
 */
using Devart.Data.MySql;
using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("ufloat")]
    [DgGeneratedType("set")]
    [DgGeneratedType("tinyint")]
    [DgGeneratedType("double")]
    [DgGeneratedType("blob")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("smallint")]
    [DgGeneratedType("enum")]
    [DgGeneratedType("bit")]
    [DgGeneratedType("timestamp")]
    [DgGeneratedType("year")]
    [DgGeneratedType("ubigint")]
    [DgGeneratedType("udouble")]
    [DgGeneratedType("bigint")]
    [DgGeneratedType("bool")]
    [DgOptionsType(typeof(MySqlRegularExpressionGeneratorOptions))]
    [DgGeneratedType("float")]
    [DgGeneratedType("mediumint")]
    [DgGeneratedType("decimal")]
    [DgGeneratedType("uint")]
    [DgGeneratedType("varbinary")]
    [DgGeneratedType("binary")]
    [DgGeneratedType("time")]
    [DgGeneratedType("datetime")]
    [DgGeneratedType("longblob")]
    [DgGeneratedType("mediumblob")]
    [DgGeneratedType("tinyblob")]
    [DgGeneratedType("utinyint")]
    [DgGeneratedType("usmallint")]
    [DgGeneratedType("umediumint")]
    [DgGeneratedType("date")]
    [DgGeneratedType("int")]
    [DgGeneratedType("udecimal")]
    public class MySqlRegularExpressionGenerator : RegularExpressionGenerator
    {
        /// <summary>
        /// Forwards options to RegularExpressionGenerator unchanged; the class adds no members.
        /// </summary>
        public MySqlRegularExpressionGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

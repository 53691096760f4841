/*
 * Registers the regex-values weighted-list generator for MySQL columns; its column-type list holds
 * the same types as the nested-values weighted-list generator, in a different order: integers and
 * unsigned integers, float, double and decimal, date, datetime and time, char, varchar, the text
 * sizes, binary and blob types. MySQL regex-values options and the weighted-list view and editor
 * model are attached, with Priority 0 on any table and column.
 */
using DataGeneration.Support;
using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("blob")]
    [DgGeneratedType("longblob")]
    [DgOptionView(typeof(WeightedListView), ViewModelType = typeof(WeightedListOptionsEditorModel))]
    [DgGeneratedType("decimal")]
    [DgGeneratedType("float")]
    [DgGeneratedType("umediumint")]
    [DgGeneratedType("ubigint")]
    [DgGeneratedType("bigint")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("usmallint")]
    [DgGeneratedType("udecimal")]
    [DgGeneratedType("udouble")]
    [DgGeneratedType("mediumblob")]
    [DgGeneratedType("uint")]
    [DgGeneratedType("double")]
    [DgOptionsType(typeof(MySqlWeightedListGeneratorRegexValuesOptions))]
    [DgGeneratedType("utinyint")]
    [DgGeneratedType("text")]
    [DgGeneratedType("time")]
    [DgGeneratedType("char")]
    [DgGeneratedType("ufloat")]
    [DgGeneratedType("datetime")]
    [DgGeneratedType("date")]
    [DgGeneratedType("varbinary")]
    [DgGeneratedType("tinyblob")]
    [DgGeneratedType("binary")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("mediumint")]
    [DgGeneratedType("smallint")]
    [DgGeneratedType("tinyint")]
    [DgGeneratedType("int")]
    [DgGeneratedType("longtext")]
    public class MySqlWeightedListGeneratorRegexValues : WeightedListGeneratorRegexValues
    {
        /// <summary>
        /// Forwards options to WeightedListGeneratorRegexValues unchanged; the class adds no
        /// members, so any change to how values are produced belongs in the base or the options.
        /// </summary>
        public MySqlWeightedListGeneratorRegexValues(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

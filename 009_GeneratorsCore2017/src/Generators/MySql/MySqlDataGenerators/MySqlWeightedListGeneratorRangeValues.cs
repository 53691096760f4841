/*
 * Registers the range-values weighted-list generator for MySQL numeric columns (signed and
 * unsigned integers, float, double, decimal and numeric) and for date, datetime and time. No text,
 * binary, blob, timestamp or year type is listed. It shares the weighted-list view and editor
 * model with the other weighted-list generators and matches at Priority 0.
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
    [DgGeneratedType("tinyint")]
    [DgGeneratedType("float")]
    [DgGeneratedType("smallint")]
    [DgGeneratedType("usmallint")]
    [DgGeneratedType("ubigint")]
    [DgGeneratedType("udouble")]
    [DgGeneratedType("double")]
    [DgGeneratedType("decimal")]
    [DgGeneratedType("bigint")]
    [DgOptionsType(typeof(MySqlWeightedListGeneratorRangeValuesOptions))]
    [DgGeneratedType("mediumint")]
    [DgGeneratedType("int")]
    [DgGeneratedType("numeric")]
    [DgGeneratedType("datetime")]
    [DgGeneratedType("date")]
    [DgGeneratedType("ufloat")]
    [DgOptionView(typeof(WeightedListView), ViewModelType = typeof(WeightedListOptionsEditorModel))]
    [DgGeneratedType("umediumint")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("utinyint")]
    [DgGeneratedType("udecimal")]
    [DgGeneratedType("unumeric")]
    [DgGeneratedType("time")]
    [DgGeneratedType("uint")]
    public class MySqlWeightedListGeneratorRangeValues : WeightedListGeneratorRangeValues
    {
        /// <summary>
        /// Forwards options unchanged; the class adds no members.
        /// </summary>
        public MySqlWeightedListGeneratorRangeValues(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

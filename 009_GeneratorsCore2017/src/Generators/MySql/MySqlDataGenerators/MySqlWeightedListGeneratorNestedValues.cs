/*
 * Registers the nested-values weighted-list generator for MySQL signed and unsigned integer types,
 * float, double and decimal, date, datetime and time, char, varchar and the text sizes, and the
 * binary and blob types. Spatial types, json, enum, set, year, timestamp, bit and bool are not in
 * its list. It uses the weighted-list view and editor model with MySQL nested-values options and
 * matches any table and column at Priority 0.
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
    [DgGeneratedType("longblob")]
    [DgGeneratedType("char")]
    [DgGeneratedType("smallint")]
    [DgGeneratedType("mediumint")]
    [DgGeneratedType("usmallint")]
    [DgGeneratedType("longtext")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("tinyint")]
    [DgGeneratedType("varbinary")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("text")]
    [DgGeneratedType("date")]
    [DgGeneratedType("ufloat")]
    [DgGeneratedType("utinyint")]
    [DgGeneratedType("datetime")]
    [DgGeneratedType("binary")]
    [DgGeneratedType("time")]
    [DgGeneratedType("int")]
    [DgGeneratedType("bigint")]
    [DgGeneratedType("mediumblob")]
    [DgGeneratedType("blob")]
    [DgOptionView(typeof(WeightedListView), ViewModelType = typeof(WeightedListOptionsEditorModel))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("tinyblob")]
    [DgOptionsType(typeof(MySqlWeightedListGeneratorNestedValuesOptions))]
    [DgGeneratedType("udouble")]
    [DgGeneratedType("float")]
    [DgGeneratedType("ubigint")]
    [DgGeneratedType("umediumint")]
    [DgGeneratedType("uint")]
    [DgGeneratedType("udecimal")]
    [DgGeneratedType("decimal")]
    [DgGeneratedType("double")]
    public class MySqlWeightedListGeneratorNestedValues : WeightedListGeneratorNestedValues
    {
        /// <summary>
        /// Forwards options to WeightedListGeneratorNestedValues unchanged; the class adds no
        /// members, so any change in how nested values are produced belongs in the base or the
        /// options.
        /// </summary>
        public MySqlWeightedListGeneratorNestedValues(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

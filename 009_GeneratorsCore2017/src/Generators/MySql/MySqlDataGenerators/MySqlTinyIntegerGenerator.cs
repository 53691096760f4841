/*
 * Maps MySQL tinyint columns to the integral generator using short, not a byte type, as its value
 * type, with MySQL tinyint options and the min/max view, at Priority 1 for any table and column.
 */
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgInfo(Name = "GeneratorNameTinyint", Description = "GeneratorDescriptionTinyint", ResourceSource = typeof(DataGeneratorSR), IsBaseGenerator = true)]
    [DgOptionsType(typeof(MySqlTinyIntegerGeneratorOptions))]
    [DgOptionView(typeof(MinMaxGeneratorView))]
    [DgGeneratedType("tinyint")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlTinyIntegerGenerator : IntegralGeneratorBase<short>
    {
        /// <summary>
        /// short is shared with the smallint and year generators; the attributes, not the value
        /// type, tell them apart.
        /// </summary>
        public MySqlTinyIntegerGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

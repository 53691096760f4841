/*
 * Maps MySQL smallint columns to the integral generator with short as its value type, plus
 * small-integer options and the min/max view, matching any table and column name at Priority 1.
 */
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgOptionView(typeof(MinMaxGeneratorView))]
    [DgGeneratedType("smallint")]
    [DgInfo(Name = "GeneratorNameSmallInt", Description = "GeneratorDescriptionSmallInt", ResourceSource = typeof(DataGeneratorSR), IsBaseGenerator = true)]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgOptionsType(typeof(SmallIntegerGeneratorOptions))]
    public class MySqlSmallIntegerGenerator : IntegralGeneratorBase<short>
    {
        /// <summary>
        /// Forwards options unchanged; the class adds no members, so all generation rests with the
        /// base.
        /// </summary>
        public MySqlSmallIntegerGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

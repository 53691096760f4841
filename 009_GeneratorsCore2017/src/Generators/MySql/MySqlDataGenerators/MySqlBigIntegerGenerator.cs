/*
 * Maps MySQL bigint columns onto the shared integral generator with long as its value type,
 * attaching big-integer options and the min/max view; the ".*" patterns match any table and column
 * name, at Priority 1.
 */
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgOptionsType(typeof(BigIntegerGeneratorOptions))]
    [DgOptionView(typeof(MinMaxGeneratorView))]
    [DgGeneratedType("bigint")]
    [DgInfo(Name = "GeneratorNameBigint", Description = "GeneratorDescriptionBigint", ResourceSource = typeof(DataGeneratorSR), IsBaseGenerator = true)]
    public class MySqlBigIntegerGenerator : IntegralGeneratorBase<long>
    {
        /// <summary>
        /// Forwards options to the base unchanged; the class adds no members.
        /// </summary>
        public MySqlBigIntegerGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

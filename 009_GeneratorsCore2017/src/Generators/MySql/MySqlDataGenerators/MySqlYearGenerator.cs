/*
 * Maps MySQL year columns to the integral generator with short as its value type, MySQL year
 * options and the min/max view, at Priority 1; its display name and description come from
 * MySqlDataGeneratorSR rather than the DataGeneratorSR used by the other integral generators.
 */
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("year")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgOptionView(typeof(MinMaxGeneratorView))]
    [DgOptionsType(typeof(MySqlYearGeneratorOptions))]
    [DgInfo(Name = "GeneratorNameYear", Description = "GeneratorDescriptionYear", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
    public class MySqlYearGenerator : IntegralGeneratorBase<short>
    {
        /// <summary>
        /// Forwards options unchanged; the class adds no members.
        /// </summary>
        public MySqlYearGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

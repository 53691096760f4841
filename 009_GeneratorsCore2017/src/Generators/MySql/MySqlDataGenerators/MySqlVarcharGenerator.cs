/*
 * Attaches the shared StringGenerator to MySQL char, varchar and the text-size columns, with MySQL
 * varchar options and the string settings view and view model; unlike the integral generators it
 * matches at Priority 0.
 */
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("text")]
    [DgOptionsType(typeof(MySqlVarcharGeneratorOptions))]
    [DgOptionView(typeof(StringGeneratorSettingsView), ViewModelType = typeof(StringOptionsViewModel))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("longtext")]
    [DgInfo(Name = "GeneratorNameChar", Description = "GeneratorDescriptionChar", ResourceSource = typeof(DataGeneratorSR), IsBaseGenerator = true)]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    public class MySqlVarcharGenerator : StringGenerator
    {
        /// <summary>
        /// Forwards options unchanged; since this class adds no members, length handling rests with
        /// the options object and StringGenerator.
        /// </summary>
        public MySqlVarcharGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

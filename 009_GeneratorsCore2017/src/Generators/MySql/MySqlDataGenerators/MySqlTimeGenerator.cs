/*
 * Maps MySQL time columns to the shared TimeGenerator with MySQL time options, the date-time
 * settings view and its view model, matching any table and column at Priority 1.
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
    [DgOptionView(typeof(DateTimeGeneratorSettingsView), ViewModelType = typeof(DateTimeOptionsViewModel))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgOptionsType(typeof(MySqlTimeGeneratorOptions))]
    [DgGeneratedType("time")]
    public class MySqlTimeGenerator : TimeGenerator
    {
        /// <summary>
        /// Forwards options to the base unchanged; no members are added.
        /// </summary>
        public MySqlTimeGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

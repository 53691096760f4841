using System;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Random instance generator to generate int instances.
    /// </summary>
    [DgGeneratedType("integer")]
    [DgGeneratedType("int")]

    [DgInfo(
      Name = "GeneratorNameInt",
      Description = "GeneratorDescriptionInt",
      ResourceSource = typeof(DataGeneratorSR),
      IsBaseGenerator = true)]
    [DgOptionsType(typeof (MySqlIntegerGeneratorOptions))]
    [DgOptionView(typeof (MinMaxGeneratorView))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlIntegerGenerator : IntegralGeneratorBase<Int32> {
        /// <summary>
        /// Creates an instance of type.
        /// </summary>
        /// <param name="options">Generator options.</param>
        /// <returns>New instance of type.</returns>
        [ConstructorGenerator]
        public MySqlIntegerGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

using System;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Random instance generator to generate mediumInt instances.
    /// </summary>
    [DgInfo(
      Name = "GeneratorNameMediumInt",
      Description = "GeneratorDescriptionMediumInt",
      IsBaseGenerator = true,
      ResourceSource = typeof(MySqlDataGeneratorSR))
    ]
    [DgGeneratedType("mediumint")]
    [DgOptionsType(typeof (MySqlMediumIntegerGeneratorOptions))]
    [DgOptionView(typeof (MinMaxGeneratorView))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlMediumIntegerGenerator : IntegralGeneratorBase<Int32> {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlMediumIntegerGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlMediumIntegerGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

using System;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Random instance generator to generate unsigned tinyint instances.
    /// </summary>
    [DgInfo(
      Name = "GeneratorNameUnsignedTinyint",
      Description = "GeneratorDescriptionUnsignedTinyint",
      IsBaseGenerator = true,
      ResourceSource = typeof(MySqlDataGeneratorSR))
    ]
    [DgGeneratedType("utinyint")]
    [DgOptionsType(typeof (MySqlTinyIntegerGeneratorOptions))]
    [DgOptionView(typeof (MinMaxGeneratorView))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlUnsignedTinyIntegerGenerator : IntegralGeneratorBase<Int16> {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlUnsignedTinyIntegerGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlUnsignedTinyIntegerGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

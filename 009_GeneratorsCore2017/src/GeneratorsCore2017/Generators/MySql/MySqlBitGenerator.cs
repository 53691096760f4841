using System;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Random instance generator to generate bit instances.
    /// </summary>
    [DgInfo(
      Name = "GeneratorNameBit",
      Description = "GeneratorDescriptionBit",
      IsBaseGenerator = true,
      ResourceSource = typeof(MySqlDataGeneratorSR))
    ]
    [DgGeneratedType("bit")]
    [DgOptionsType(typeof (MySqlBitGeneratorOptions))]
    [DgOptionView(typeof (MinMaxGeneratorView))]
    [DgMatchPattern(Table = ".*", Column = ".*", MinIntPart = 1, Priority = 1)]
    public class MySqlBitGenerator : IntegralGeneratorBase<Int64> {
        /// <summary>
        /// Creates an instance of type.
        /// </summary>
        /// <param name="options">Generator options.</param>
        /// <returns>New instance of type.</returns>
        [ConstructorGenerator]
        public MySqlBitGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

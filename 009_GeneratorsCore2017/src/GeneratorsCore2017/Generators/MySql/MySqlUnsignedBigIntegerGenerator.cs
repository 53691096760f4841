using System;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Random instance generator to generate ulong instances.
    /// </summary>
    [DgInfo(
      Name = "GeneratorNameUnsignedBigint",
      Description = "GeneratorDescriptionUnsignedBigint",
      IsBaseGenerator = true,
      ResourceSource = typeof(MySqlDataGeneratorSR))
    ]
    [DgGeneratedType("ubigint")]
    [DgOptionsType(typeof (MySqlUnsignedBigIntGeneratorOptions))]
    [DgOptionView(typeof (MinMaxGeneratorView))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlUnsignedBigIntegerGenerator : IntegralGeneratorBase<UInt64> {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlUnsignedBigIntegerGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlUnsignedBigIntegerGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

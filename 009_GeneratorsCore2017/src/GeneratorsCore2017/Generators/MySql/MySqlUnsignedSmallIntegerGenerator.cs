using System;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Random instance generator to generate UInt16 instances.
    /// </summary>
    [DgGeneratedType("usmallint")]
    [DgInfo(
      Name = "GeneratorNameUnsignedSmallInt",
      Description = "GeneratorDescriptionUnsignedSmallInt",
      IsBaseGenerator = true,
      ResourceSource = typeof(MySqlDataGeneratorSR))
    ]
    [DgOptionsType(typeof (MySqlUnsignedSmallIntegerGeneratorOptions))]
    [DgOptionView(typeof (MinMaxGeneratorView))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlUnsignedSmallIntegerGenerator : IntegralGeneratorBase<UInt16> {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlUnsignedSmallIntegerGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlUnsignedSmallIntegerGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

using System;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Double generator for the MySql provider.
    /// </summary>
    [DgGeneratedType("udouble")]
    [DgInfo(
      Name = "GeneratorNameUnsignedDouble",
      Description = "GeneratorDescriptionUnsignedDouble",
      IsBaseGenerator = true,
      ResourceSource = typeof(MySqlDataGeneratorSR))
    ]
    [DgOptionsType(typeof (MySqlDoubleGeneratorOptions))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlUnsignedDoubleGenerator : FloatGenerator {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlUnsignedDoubleGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlUnsignedDoubleGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

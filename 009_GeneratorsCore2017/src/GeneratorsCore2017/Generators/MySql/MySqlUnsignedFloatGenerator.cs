using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Float generator for MySql provider.
    /// </summary>
    [DgGeneratedType("ufloat")]
    [DgInfo(
      Name = "GeneratorNameUnsignedFloat",
      Description = "GeneratorDescriptionUnsignedFloat",
      IsBaseGenerator = true,
      ResourceSource = typeof(MySqlDataGeneratorSR))
    ]
    [DgOptionsType(typeof (MySqlFloatGeneratorOptions))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlUnsignedFloatGenerator : RealGenerator {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlUnsignedFloatGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlUnsignedFloatGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

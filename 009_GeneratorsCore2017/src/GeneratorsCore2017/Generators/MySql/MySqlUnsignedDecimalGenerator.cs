using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Unsigned decimal generator for the MySql provider.
    /// </summary>
    [DgInfo(
      Name = "GeneratorNameUnsignedDecimal",
      Description = "GeneratorDescriptionUnsignedDecimal",
      IsBaseGenerator = true,
      ResourceSource = typeof(MySqlDataGeneratorSR))
    ]
    [DgGeneratedType("unumeric")]
    [DgGeneratedType("ufixed")]
    [DgGeneratedType("udecimal")]
    [DgGeneratedType("udec")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlUnsignedDecimalGenerator : DecimalGenerator {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlUnsignedDecimalGenerator" /> class.
        /// </summary>
        /// <param name="options">The options.</param>
        [ConstructorGenerator]
        public MySqlUnsignedDecimalGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

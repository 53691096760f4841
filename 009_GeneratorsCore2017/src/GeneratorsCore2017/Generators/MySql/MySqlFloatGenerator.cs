using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Float generator for MySql provider.
    /// </summary>
  [DgGeneratedType("float")]
    [DgInfo(
      Name = "GeneratorNameFloat",
      Description = "GeneratorDescriptionFloat",
      ResourceSource = typeof(DataGeneratorSR),
      IsBaseGenerator = true)]
    [DgOptionsType(typeof (MySqlFloatGeneratorOptions))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlFloatGenerator : RealGenerator {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlFloatGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlFloatGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

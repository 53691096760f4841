using System;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Double generator for the MySql provider.
    /// </summary>
  [DgGeneratedType("double")]
    [DgInfo(
      Name = "GeneratorNameDouble",
      Description = "GeneratorDescriptionDouble",
      ResourceSource = typeof(DataGeneratorSR),
      IsBaseGenerator = true)]
    [DgOptionsType(typeof (MySqlDoubleGeneratorOptions))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlDoubleGenerator : FloatGenerator {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlDoubleGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlDoubleGenerator(IGeneratorOptions options)
            : base(options) {
        }
    }
}

using System;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Decimal generator for the MySql provider.
    /// </summary>
    [DgGeneratedType("decimal")]
    [DgGeneratedType("numeric")]
    [DgGeneratedType("fixed")]
    [DgGeneratedType("dec")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlDecimalGenerator : DecimalGenerator {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlDecimalGenerator" /> class.
        /// </summary>
        /// <param name="options">The options.</param>
        [ConstructorGenerator]
        public MySqlDecimalGenerator(IGeneratorOptions options)
          : base(options)   {
        }
    }
}

using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Date generator for the MySql provider.
    /// </summary>
    [DgGeneratedType("date")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    public class MySqlDateGenerator : DateGenerator {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlDateGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlDateGenerator(IGeneratorOptions options)
            : base(options)   {
        }
    }
}

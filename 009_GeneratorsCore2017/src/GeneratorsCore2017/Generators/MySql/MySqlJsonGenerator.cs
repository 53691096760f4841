using Devart.Common;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;
using Newtonsoft.Json;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
    /// <summary>
    /// Json generator for the MySql provider.
    /// </summary>
    [DgGeneratedType("json")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgOptionsType(typeof(MySqlJSonGeneratorOptions))]
    public class MySqlJsonGenerator : JsonGenerator {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlJsonGenerator" /> class.
        /// </summary>
        /// <param name="options">Generator options.</param>
        [ConstructorGenerator]
        public MySqlJsonGenerator(IGeneratorOptions options)
          : base(options)   {
        }
    }
}

using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql {
  /// <summary>
  /// Used to generate json from a string for mysql provider.
  /// </summary>
  [DgGeneratedType("longtext")]
  [DgGeneratedType("mediumtext")]
    [DgGeneratedType("char")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("varchar")]
    [DgOptionsType(typeof(MySqlJSonGeneratorOptions))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
  public class MySqlJsonStringGenerator : JsonGenerator {
    /// <summary>
    /// Initializes a new instance of the <see cref="MySqlJsonStringGenerator" /> class.
    /// </summary>
    /// <param name="options">The options.</param>
    [ConstructorGenerator]
    public MySqlJsonStringGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}

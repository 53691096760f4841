using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <summary>
    /// A IMO Generator.
    /// </summary>
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("longtext")]
    public class MySqlIMOGenerator : IMOGenerator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlIMOGenerator" /> class.
        /// </summary>
        /// <param name="options">The options.</param>
        [ConstructorGenerator]
        public MySqlIMOGenerator(IGeneratorOptions options)
          : base(options)
        {
        }
    }
}

using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <summary>
    /// A IMEISV Generator.
    /// </summary>
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("longtext")]
    public class MySqlIMEISVGenerator : IMEISVGenerator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlIMEISVGenerator" /> class.
        /// </summary>
        /// <param name="options">The options.</param>
        [ConstructorGenerator]
        public MySqlIMEISVGenerator(IGeneratorOptions options)
          : base(options)
        {
        }
    }
}

using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <summary>
    /// A EAN13 Generator.
    /// </summary>
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("longtext")]
    public class MySqlEAN13Generator : EAN13Generator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlEAN13Generator" /> class.
        /// </summary>
        /// <param name="options">The options.</param>
        [ConstructorGenerator]
        public MySqlEAN13Generator(IGeneratorOptions options)
          : base(options)
        {
        }
    }
}

using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <summary>
    /// A CUSIP Generator.
    /// </summary>
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("longtext")]
    public class MySqlCUSIPGenerator : CUSIPGenerator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlCUSIPGenerator" /> class.
        /// </summary>
        /// <param name="options">The options.</param>
        [ConstructorGenerator]
        public MySqlCUSIPGenerator(IGeneratorOptions options)
          : base(options)
        {
        }
    }
}

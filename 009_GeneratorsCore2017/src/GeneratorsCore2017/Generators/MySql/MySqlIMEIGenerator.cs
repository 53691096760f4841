using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <summary>
    /// An IMEI Generator.
    /// </summary>
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("longtext")]
    public class MySqlIMEIGenerator : IMEIGenerator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlIMEIGenerator" /> class.
        /// </summary>
        /// <param name="options">The options.</param>
        [ConstructorGenerator]
        public MySqlIMEIGenerator(IGeneratorOptions options)
          : base(options)
        {
        }
    }
}

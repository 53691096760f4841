/*
 * Exposes the shared ISSNGenerator for MySQL char, varchar and the text-size columns, declaring
 * only those column types.
 */
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("longtext")]
    public class MySqlISSNGenerator : ISSNGenerator
    {
        /// <summary>
        /// Forwards options to the base unchanged.
        /// </summary>
        public MySqlISSNGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

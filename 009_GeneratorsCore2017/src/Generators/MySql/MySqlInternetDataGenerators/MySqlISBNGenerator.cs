/*
 * Exposes the shared ISBNGenerator for MySQL char, varchar and the text-size columns, declaring
 * only those column types.
 */
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("longtext")]
    public class MySqlISBNGenerator : ISBNGenerator
    {
        /// <summary>
        /// Forwards options to the base unchanged.
        /// </summary>
        public MySqlISBNGenerator(IGeneratorOptions options) 
            : base(options)
        {
        }
    }
}

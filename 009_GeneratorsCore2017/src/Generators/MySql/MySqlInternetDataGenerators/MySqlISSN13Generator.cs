/*
 * Exposes the shared ISSN13Generator for MySQL char, varchar and the text-size columns; only
 * column types are declared here.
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
    public class MySqlISSN13Generator : ISSN13Generator
    {
        /// <summary>
        /// Forwards options to the base unchanged.
        /// </summary>
        public MySqlISSN13Generator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

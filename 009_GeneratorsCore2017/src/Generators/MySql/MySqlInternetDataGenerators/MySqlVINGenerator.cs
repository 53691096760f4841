/*
 * Makes VINGenerator available for MySQL char, varchar and the text-size columns, declaring only
 * those column types.
 */
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    // VIN = Vehicle Identification Number
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("text")]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("longtext")]
    public class MySqlVINGenerator : VINGenerator
    {
        /// <summary>
        /// Forwards options to the base unchanged.
        /// </summary>
        public MySqlVINGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

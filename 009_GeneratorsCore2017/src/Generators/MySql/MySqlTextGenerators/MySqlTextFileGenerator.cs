/*
 * Binds TextFileGenerator to MySQL char, varchar and the text-size columns with MySQL text-file
 * options, at Priority 0 for any table and column.
 */
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    using Devart.SytaTor.DataGeneration.Exceptions;
    using Devart.SytaTor.DataGeneration.MySql.Options;
    using Devart.SytaTor.MySql;
    using Devart.SytaTor.DataGeneration.Views;

    /// <exclude/>
    [DgGeneratedType("char")]
    [DgGeneratedType("text")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("longtext")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("mediumtext")]
    [DgOptionsType(typeof(MySqlTextFileGeneratorOptions))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    public class MySqlTextFileGenerator : TextFileGenerator
    {
        /// <summary>
        /// Requires TextFileGeneratorOptions rather than IGeneratorOptions, while the attribute
        /// names MySqlTextFileGeneratorOptions; the argument goes to the base unchanged.
        /// </summary>
        public MySqlTextFileGenerator(TextFileGeneratorOptions options)
            : base(options)
        {
        }
    }
}

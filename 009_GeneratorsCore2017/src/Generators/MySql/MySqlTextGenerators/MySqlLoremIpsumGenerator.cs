/*
 * Binds LoremIpsumGenerator to MySQL char, varchar and the text-size columns with MySQL
 * lorem-ipsum options, at Priority 0 for any table and column.
 */
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("text")]
    [DgGeneratedType("tinytext")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgOptionsType(typeof(MySqlLoremIpsumGeneratorOptions))]
    [DgGeneratedType("mediumtext")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("char")]
    [DgGeneratedType("longtext")]
    public class MySqlLoremIpsumGenerator : LoremIpsumGenerator
    {
        /// <summary>
        /// Forwards options to the base unchanged; no members are added.
        /// </summary>
        public MySqlLoremIpsumGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

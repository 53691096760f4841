/*
 * Binds ShuffledTextGenerator to MySQL char, varchar and the text-size columns with MySQL
 * shuffled-text options, at Priority 0 for any table and column.
 */
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgGeneratedType("longtext")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("mediumtext")]
    [DgOptionsType(typeof(MySqlShuffledTextGeneratorOptions))]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("char")]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("text")]
    public class MySqlShuffledTextGenerator : ShuffledTextGenerator
    {
        /// <summary>
        /// Forwards options to the base unchanged; no members are added.
        /// </summary>
        public MySqlShuffledTextGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

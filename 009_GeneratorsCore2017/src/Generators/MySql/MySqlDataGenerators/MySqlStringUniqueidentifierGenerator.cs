/*
 * Offers the shared UniqueidentifierGenerator for MySQL char, varchar and the text-size columns,
 * so identifiers are written into string columns; its Priority 0 is below the Priority 1 declared
 * by the bigint, binary and smallint generators.
 */
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgInfo(Name = "GeneratorNameStringUniqueidentifier", Description = "GeneratorDescriptionUniqueidentifier", ResourceSource = typeof(DataGeneratorSR))]
    [DgGeneratedType("longtext")]
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
    [DgGeneratedType("varchar")]
    [DgGeneratedType("char")]
    [DgGeneratedType("text")]
    [DgGeneratedType("tinytext")]
    [DgGeneratedType("mediumtext")]
    public class MySqlStringUniqueidentifierGenerator : UniqueidentifierGenerator
    {
        /// <summary>
        /// Forwards options to the base; with no members here, behaviour comes from
        /// UniqueidentifierGenerator.
        /// </summary>
        public MySqlStringUniqueidentifierGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

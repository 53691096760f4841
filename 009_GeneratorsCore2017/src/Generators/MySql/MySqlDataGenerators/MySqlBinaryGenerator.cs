/*
 * Binds MySQL binary and varbinary columns to the shared BinaryGenerator, matching any table and
 * column at Priority 1; no options-type or view attribute is declared on this class.
 */
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgGeneratedType("varbinary")]
    [DgGeneratedType("binary")]
    [DgInfo(Name = "GeneratorNameBinary", Description = "GeneratorDescriptionBinary", ResourceSource = typeof(DataGeneratorSR), IsBaseGenerator = true)]
    public class MySqlBinaryGenerator : BinaryGenerator
    {
        /// <summary>
        /// Hands options straight to the base; no state of its own.
        /// </summary>
        public MySqlBinaryGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

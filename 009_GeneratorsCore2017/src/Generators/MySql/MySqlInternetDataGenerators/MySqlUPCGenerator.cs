using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    public class MySqlUPCGenerator : UPCGenerator
    {
        public MySqlUPCGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

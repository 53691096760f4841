using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    public class MySqlISSNGenerator : ISSNGenerator
    {
        public MySqlISSNGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

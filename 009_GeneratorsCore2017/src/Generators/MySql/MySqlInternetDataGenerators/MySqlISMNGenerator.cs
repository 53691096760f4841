using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    public class MySqlISMNGenerator : ISMNGenerator
    {
        public MySqlISMNGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

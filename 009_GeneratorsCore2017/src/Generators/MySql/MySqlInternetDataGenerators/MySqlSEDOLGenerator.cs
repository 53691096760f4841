using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    public class MySqlSEDOLGenerator : SEDOLGenerator
    {
        public MySqlSEDOLGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

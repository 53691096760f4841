using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    public class MySqlISMN13Generator : ISMN13Generator
    {
        public MySqlISMN13Generator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    public class MySqlISSN13Generator : ISSN13Generator
    {
        public MySqlISSN13Generator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

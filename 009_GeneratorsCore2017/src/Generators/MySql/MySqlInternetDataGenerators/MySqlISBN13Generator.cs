using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    public class MySqlISBN13Generator : ISBN13Generator
    {
        public MySqlISBN13Generator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

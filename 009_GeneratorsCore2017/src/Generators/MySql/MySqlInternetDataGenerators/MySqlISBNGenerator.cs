using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    public class MySqlISBNGenerator : ISBNGenerator
    {
        public MySqlISBNGenerator(IGeneratorOptions options) 
            : base(options)
        {
        }
    }
}

using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    /// <exclude/>
    // VIN = Vehicle Identification Number
    public class MySqlVINGenerator : VINGenerator
    {
        public MySqlVINGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

using Devart.Common;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
    /// <summary>
    /// Represents a MySql unsigned integer generator.
    /// </summary>
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgOptionView(typeof(MinMaxGeneratorView))]
    [DgInfo(Name = nameof(MySqlDataGeneratorSR.GeneratorNameUnsignedInt), Description = nameof(MySqlDataGeneratorSR.GeneratorDescriptionUnsignedInt), ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
    [DgGeneratedType("uint")]
    [DgGeneratedType("uinteger")]
    [DgOptionsType(typeof(MySqlUnsignedIntegerGeneratorOptions))]
    public class MySqlUnsignedIntegerGenerator : IntegralGeneratorBase<uint>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MySqlUnsignedIntegerGenerator"/> class.
        /// </summary>
        /// <param name="options">Instance of <see cref="IGeneratorOptions"/>.</param>
        public MySqlUnsignedIntegerGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}

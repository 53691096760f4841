using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(ConstantGeneratorOptions))]
  public class ConstantGenerator : DataGenerator<object>
  {
    private readonly object constant;

    public ConstantGenerator(IGeneratorOptions options)
      : base(options)
    {
      constant = ((ConstantGeneratorOptions)options).UserDefinedConstant;
    }

    protected override object GenerateNextRandom(IDgContext context)
    {
      return constant;
    }
  }
}

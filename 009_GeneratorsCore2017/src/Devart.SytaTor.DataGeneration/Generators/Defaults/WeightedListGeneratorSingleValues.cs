using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(WeightedListGeneratorSingleValuesOptions))]
  public class WeightedListGeneratorSingleValues : WeightedListGeneratorBase<object>
  {
    public WeightedListGeneratorSingleValues(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override object GenerateNextRandom(IDgContext context)
    {
      return NextWeightedValue(Values);
    }
  }
}

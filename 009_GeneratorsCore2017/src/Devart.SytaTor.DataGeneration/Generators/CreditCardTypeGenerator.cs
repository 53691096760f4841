using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(StringGeneratorOptions))]
  public class CreditCardTypeGenerator : DataGenerator<string>
  {
    private static readonly string[] CardTypes = { "Visa", "MasterCard", "American Express", "Discover", "JCB", "Diners Club" };

    public CreditCardTypeGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      return CardTypes[Random.Next(0, CardTypes.Length - 1)];
    }
  }
}

using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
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

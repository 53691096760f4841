using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class CreditCardGenerator : CheckDigitGenerator
  {
    public CreditCardGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string prefix;
      int length = 16;
      switch (Random.Next(0, 5))
      {
        case 0:
          prefix = "4";
          break;
        case 1:
          prefix = Random.Next(0, 1) == 0 ? Random.Next(51, 55).ToString() : Random.Next(2221, 2720).ToString();
          break;
        case 2:
          prefix = NextItem("34", "37");
          length = 15;
          break;
        case 3:
          prefix = NextItem("6011", "65");
          break;
        case 4:
          prefix = Random.Next(3528, 3589).ToString();
          break;
        default:
          prefix = "36";
          length = 14;
          break;
      }

      string digits = prefix + NextDigits(length - 1 - prefix.Length);
      return digits + LuhnCheckDigit(digits);
    }
  }
}

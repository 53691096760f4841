using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class ISBN13Generator : CheckDigitGenerator
  {
    public ISBN13Generator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string digits = NextItem("978", "9798") + NextDigits(9);
      digits = digits.Substring(0, 12);
      return digits + Gs1CheckDigit(digits);
    }
  }
}

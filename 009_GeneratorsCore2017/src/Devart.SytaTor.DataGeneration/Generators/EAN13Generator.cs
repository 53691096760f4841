using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class EAN13Generator : CheckDigitGenerator
  {
    public EAN13Generator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string digits = NextChars("123456789", 1) + NextDigits(11);
      return digits + Gs1CheckDigit(digits);
    }
  }
}

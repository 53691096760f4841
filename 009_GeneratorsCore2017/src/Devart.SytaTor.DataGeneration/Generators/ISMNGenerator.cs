using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class ISMNGenerator : CheckDigitGenerator
  {
    public ISMNGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string digits = NextDigits(8);
      return "M" + digits + Gs1CheckDigit("9790" + digits);
    }
  }
}

using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class ISMN13Generator : CheckDigitGenerator
  {
    public ISMN13Generator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string digits = "9790" + NextDigits(8);
      return digits + Gs1CheckDigit(digits);
    }
  }
}

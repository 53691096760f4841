using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class UPCGenerator : CheckDigitGenerator
  {
    public UPCGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string digits = NextDigits(11);
      return digits + Gs1CheckDigit(digits);
    }
  }
}

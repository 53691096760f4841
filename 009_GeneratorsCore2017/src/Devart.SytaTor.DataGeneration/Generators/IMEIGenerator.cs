using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class IMEIGenerator : CheckDigitGenerator
  {
    public IMEIGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string digits = NextItem("01", "35", "86") + NextDigits(12);
      return digits + LuhnCheckDigit(digits);
    }
  }
}

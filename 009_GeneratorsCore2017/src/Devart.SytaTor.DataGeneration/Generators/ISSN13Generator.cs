using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class ISSN13Generator : CheckDigitGenerator
  {
    public ISSN13Generator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string digits = "977" + NextDigits(7) + "00";
      return digits + Gs1CheckDigit(digits);
    }
  }
}

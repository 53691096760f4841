using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class IMEISVGenerator : CheckDigitGenerator
  {
    public IMEISVGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      return NextItem("01", "35", "86") + NextDigits(12) + Random.Next(0, 98).ToString("00");
    }
  }
}

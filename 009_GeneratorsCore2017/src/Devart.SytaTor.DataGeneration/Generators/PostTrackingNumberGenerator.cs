using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class PostTrackingNumberGenerator : CheckDigitGenerator
  {
    private static readonly int[] Weights = { 8, 6, 4, 2, 3, 5, 9, 7 };

    public PostTrackingNumberGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string serial = NextDigits(8);
      int sum = 0;
      for (int i = 0; i < serial.Length; i++)
        sum += (serial[i] - '0') * Weights[i];

      int check = 11 - sum % 11;
      return NextItem("RR", "RA", "EE", "EA", "CP", "CX", "LX", "LZ") + serial + (check == 10 ? 0 : check == 11 ? 5 : check) + NextItem("US", "GB", "DE", "FR", "CA", "JP", "CN", "AU");
    }
  }
}

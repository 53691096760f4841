using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class AbaRtnGenerator : CheckDigitGenerator
  {
    private static readonly int[] Weights = { 3, 7, 1, 3, 7, 1, 3, 7 };

    public AbaRtnGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      int prefix = new[] { 1, 21, 61 }[Random.Next(0, 2)] + Random.Next(0, 11);
      string digits = prefix.ToString("00") + NextDigits(6);
      int sum = 0;
      for (int i = 0; i < digits.Length; i++)
        sum += (digits[i] - '0') * Weights[i];

      return digits + (char)('0' + (10 - sum % 10) % 10);
    }
  }
}

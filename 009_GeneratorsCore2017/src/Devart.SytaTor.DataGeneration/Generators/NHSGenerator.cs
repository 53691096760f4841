using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class NHSGenerator : CheckDigitGenerator
  {
    public NHSGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      while (true)
      {
        string digits = NextChars("4679", 1) + NextDigits(8);
        int sum = 0;
        for (int i = 0; i < digits.Length; i++)
          sum += (digits[i] - '0') * (10 - i);

        int check = (11 - sum % 11) % 11;
        if (check != 10)
          return digits + (char)('0' + check);
      }
    }
  }
}

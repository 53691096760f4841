using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class ISBNGenerator : CheckDigitGenerator
  {
    public ISBNGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string digits = NextDigits(9);
      int sum = 0;
      for (int i = 0; i < digits.Length; i++)
        sum += (digits[i] - '0') * (10 - i);

      int check = (11 - sum % 11) % 11;
      return digits + (check == 10 ? 'X' : (char)('0' + check));
    }
  }
}

using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class ISSNGenerator : CheckDigitGenerator
  {
    public ISSNGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string digits = NextDigits(7);
      int sum = 0;
      for (int i = 0; i < digits.Length; i++)
        sum += (digits[i] - '0') * (8 - i);

      int check = (11 - sum % 11) % 11;
      return digits.Substring(0, 4) + "-" + digits.Substring(4) + (check == 10 ? 'X' : (char)('0' + check));
    }
  }
}

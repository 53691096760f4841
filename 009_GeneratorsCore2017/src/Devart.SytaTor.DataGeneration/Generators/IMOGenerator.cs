using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class IMOGenerator : CheckDigitGenerator
  {
    public IMOGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string digits = NextChars("56789", 1) + NextDigits(5);
      int sum = 0;
      for (int i = 0; i < digits.Length; i++)
        sum += (digits[i] - '0') * (7 - i);

      return "IMO " + digits + (char)('0' + sum % 10);
    }
  }
}

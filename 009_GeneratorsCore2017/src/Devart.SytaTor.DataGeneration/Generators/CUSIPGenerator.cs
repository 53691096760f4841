using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class CUSIPGenerator : CheckDigitGenerator
  {
    private const string Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

    public CUSIPGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string code = NextDigits(3) + NextChars(Characters, 3) + NextChars(Characters, 2);
      int sum = 0;
      for (int i = 0; i < code.Length; i++)
      {
        int value = Characters.IndexOf(code[i]) * (i % 2 == 1 ? 2 : 1);
        sum += value / 10 + value % 10;
      }

      return code + (char)('0' + (10 - sum % 10) % 10);
    }
  }
}

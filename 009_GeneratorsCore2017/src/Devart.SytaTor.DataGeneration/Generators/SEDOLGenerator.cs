using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class SEDOLGenerator : CheckDigitGenerator
  {
    private const string Characters = "0123456789BCDFGHJKLMNPQRSTVWXYZ";
    private static readonly int[] Weights = { 1, 3, 1, 7, 3, 9 };

    public SEDOLGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string code = NextChars(Characters.Substring(10), 1) + NextChars(Characters, 5);
      int sum = 0;
      for (int i = 0; i < code.Length; i++)
        sum += (char.IsDigit(code[i]) ? code[i] - '0' : code[i] - 'A' + 10) * Weights[i];

      return code + (char)('0' + (10 - sum % 10) % 10);
    }
  }
}

using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class VINGenerator : CheckDigitGenerator
  {
    private const string Characters = "0123456789ABCDEFGHJKLMNPRSTUVWXYZ";
    private const string Transliterations = "012345678912345678123457923456789";
    private static readonly int[] Weights = { 8, 7, 6, 5, 4, 3, 2, 10, 0, 9, 8, 7, 6, 5, 4, 3, 2 };

    public VINGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      string vin = NextChars(Characters, 8) + "0" + NextChars("ABCDEFGHJKLMNPRSTVWXY123456789", 1) + NextChars(Characters, 1) + NextDigits(6);
      int sum = 0;
      for (int i = 0; i < vin.Length; i++)
        sum += (Transliterations[Characters.IndexOf(vin[i])] - '0') * Weights[i];

      int check = sum % 11;
      return vin.Substring(0, 8) + (check == 10 ? 'X' : (char)('0' + check)) + vin.Substring(9);
    }
  }
}

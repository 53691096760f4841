using System.Text;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(StringGeneratorOptions))]
  public abstract class CheckDigitGenerator : DataGenerator<string>
  {
    protected const string Digits = "0123456789";

    protected CheckDigitGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected string NextDigits(int count)
    {
      return NextChars(Digits, count);
    }

    protected string NextChars(string characters, int count)
    {
      var builder = new StringBuilder(count);
      for (int i = 0; i < count; i++)
        builder.Append(characters[Random.Next(0, characters.Length - 1)]);

      return builder.ToString();
    }

    protected string NextItem(params string[] items)
    {
      return items[Random.Next(0, items.Length - 1)];
    }

    protected static char Gs1CheckDigit(string digits)
    {
      int sum = 0;
      for (int i = 0; i < digits.Length; i++)
        sum += (digits[digits.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);

      return (char)('0' + (10 - sum % 10) % 10);
    }

    protected static char LuhnCheckDigit(string digits)
    {
      int sum = 0;
      for (int i = 0; i < digits.Length; i++)
      {
        int digit = (digits[digits.Length - 1 - i] - '0') * (i % 2 == 0 ? 2 : 1);
        sum += digit > 9 ? digit - 9 : digit;
      }

      return (char)('0' + (10 - sum % 10) % 10);
    }
  }
}

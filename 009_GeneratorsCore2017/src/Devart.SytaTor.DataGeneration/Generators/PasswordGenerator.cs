using System.Collections.Generic;
using System.Text;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(PasswordGeneratorOptions))]
  public class PasswordGenerator : StringGenerator
  {
    private const string LowerCase = "abcdefghijklmnopqrstuvwxyz";
    private const string UpperCase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    private const string Digits = "0123456789";

    private readonly List<string> characterClasses = new List<string>();

    public PasswordGenerator(IGeneratorOptions options)
      : base(options)
    {
      var passwordOptions = (PasswordGeneratorOptions)options;
      if (passwordOptions.UseLowerCase)
        characterClasses.Add(LowerCase);
      if (passwordOptions.UseUpperCase)
        characterClasses.Add(UpperCase);
      if (passwordOptions.UseDigits)
        characterClasses.Add(Digits);
      if (passwordOptions.UseSpecialCharacters && !string.IsNullOrEmpty(passwordOptions.SpecialCharacters))
        characterClasses.Add(passwordOptions.SpecialCharacters);
      if (characterClasses.Count == 0)
        characterClasses.Add(LowerCase);
    }

    protected override string NextText(int length)
    {
      var password = new StringBuilder(length);
      for (int i = 0; i < length; i++)
      {
        string characters = i < characterClasses.Count ? characterClasses[i] : characterClasses[Random.Next(0, characterClasses.Count - 1)];
        password.Append(characters[Random.Next(0, characters.Length - 1)]);
      }
      for (int i = password.Length - 1; i > 0; i--)
      {
        int j = Random.Next(0, i);
        char c = password[i];
        password[i] = password[j];
        password[j] = c;
      }
      return password.ToString();
    }
  }
}

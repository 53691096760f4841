using System;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class PasswordGeneratorOptions : StringGeneratorOptions
  {
    public PasswordGeneratorOptions()
      : this(null, null)
    {
    }

    public PasswordGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      MinLength = Math.Min(8, MaxAllowedLength);
      MaxLength = Math.Min(16, MaxAllowedLength);
      UseLowerCase = true;
      UseUpperCase = true;
      UseDigits = true;
      SpecialCharacters = "!#$%&*+-=?@^_~";
    }

    public bool UseLowerCase { get; set; }

    public bool UseUpperCase { get; set; }

    public bool UseDigits { get; set; }

    public bool UseSpecialCharacters { get; set; }

    public string SpecialCharacters { get; set; }
  }
}

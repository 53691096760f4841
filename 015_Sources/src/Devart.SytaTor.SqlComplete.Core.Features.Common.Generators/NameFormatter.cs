namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Options;

  public class NameFormatter
  {
    public NameFormatter(SqlCompleteOptionGroup options)
    {
      Options = options;
    }

    public SqlCompleteOptionGroup Options { get; }

    public string FormatWordCase(string word, TextCase textCase)
    {
      switch (textCase)
      {
        case TextCase.Lower:
          return word.ToLowerInvariant();
        case TextCase.Upper:
          return word.ToUpperInvariant();
        default:
          return word;
      }
    }
  }
}

namespace Devart.SytaTor.LanguageService
{
  using Devart.Shell.LanguageService;
  using Devart.SytaTor.LanguageService.Lexer;

  public class SqlSyntaxSchema
  {
    public const int Identifier = 0;
    public const int Dot = 1;
    public const int DoubleColon = 2;

    public IToken CreateToken(string text)
    {
      return new Token(text == "." ? Dot : text == "::" ? DoubleColon : Identifier, text);
    }

    public bool IsDot(int type)
    {
      return type == Dot;
    }

    public bool IsDoubleColon(int type)
    {
      return type == DoubleColon;
    }
  }
}

namespace Devart.SytaTor.LanguageService.Lexer
{
  public class Token : ICodeToken
  {
    public Token(int type, string text)
    {
      Type = type;
      Text = text;
    }

    public int Type { get; }

    public string Text { get; }

    public bool IsEof
    {
      get { return false; }
    }
  }
}

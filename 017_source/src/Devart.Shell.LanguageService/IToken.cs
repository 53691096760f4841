namespace Devart.Shell.LanguageService
{
  public interface IToken
  {
    int Type { get; }

    string Text { get; }

    bool IsEof { get; }
  }
}

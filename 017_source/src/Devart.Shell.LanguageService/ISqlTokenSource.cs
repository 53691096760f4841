namespace Devart.Shell.LanguageService
{
  public interface ISqlTokenSource
  {
    IToken CurrentToken { get; }

    bool NextToken();
  }
}

namespace Devart.Shell.LanguageService
{
  public interface ITokenSourceProvider
  {
    ISqlTokenSource GetTokens(string text, bool skipComments);
  }
}

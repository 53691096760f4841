using Devart.Shell.LanguageService;

namespace Devart.SytaTor.LanguageService.Lexer
{
  public interface ICodeToken : IToken
  {
  }
}

namespace Devart.SytaTor.SqlComplete
{
  using System.Drawing;
  using Devart.Shell;
  using Devart.Shell.LanguageService;

  public interface IDbSource : ICodeSource
  {
    ISqlScriptState GetScriptState(Point point, TextAction action);
  }
}

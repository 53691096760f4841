namespace Devart.SytaTor.SqlComplete
{
  using System.Drawing;
  using Devart.Shell.LanguageService;

  public class DbSource : IDbSource
  {
    private readonly SqlScriptState state = new SqlScriptState();

    public string Moniker { get; set; }

    public ISqlScriptState GetScriptState(Point point, TextAction action)
    {
      return state;
    }
  }
}

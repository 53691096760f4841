namespace Devart.SytaTor.SqlComplete
{
  public interface IScriptScopeProvider
  {
  }
}

namespace Devart.SytaTor.SqlComplete
{
  using System;

  public interface ISqlCompleteWindowHostHelper : IDisposable
  {
    void CreateAdapter(IScriptScopeProvider scopeProvider);
  }
}

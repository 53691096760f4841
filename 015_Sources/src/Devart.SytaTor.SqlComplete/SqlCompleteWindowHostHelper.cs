namespace Devart.SytaTor.SqlComplete
{
  using Devart.Shell;

  public class SqlCompleteWindowHostHelper : ISqlCompleteWindowHostHelper
  {
    private readonly ICodeEditor editor;
    private readonly ISqlCompleteEnvironmentDescriptor environment;

    public SqlCompleteWindowHostHelper(ICodeEditor editor, ISqlCompleteEnvironmentDescriptor environment)
    {
      this.editor = editor;
      this.environment = environment;
    }

    public IScriptScopeProvider ScopeProvider { get; private set; }

    public void CreateAdapter(IScriptScopeProvider scopeProvider)
    {
      ScopeProvider = scopeProvider;
      if (editor.Source != null && editor.Source.Moniker == null)
        editor.Source.Moniker = environment.ActiveScope;
      editor.SetProperty("SqlCompleteEnvironment", environment);
    }

    public void Dispose()
    {
      editor.SetProperty("SqlCompleteEnvironment", null);
      ScopeProvider = null;
    }
  }
}

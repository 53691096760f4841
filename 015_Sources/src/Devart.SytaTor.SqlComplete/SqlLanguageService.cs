namespace Devart.SytaTor.SqlComplete
{
  using Devart.Shell;
  using Devart.Shell.LanguageService;

  public class SqlLanguageService : Devart.Shell.LanguageService.ILanguageService
  {
    public ICodeSource CreateSource()
    {
      return new DbSource();
    }

    public void CreateEditorSource(ICodeEditor editor)
    {
      editor.Source = CreateSource();
    }
  }
}

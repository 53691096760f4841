namespace Devart.Shell
{
  public interface ILanguageService
  {
    void CreateEditorSource(ICodeEditor editor);
  }
}

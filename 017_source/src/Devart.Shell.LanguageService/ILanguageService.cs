using System.Runtime.InteropServices;

namespace Devart.Shell.LanguageService
{
  [Guid("A7DDF87E-AAB5-45F8-BE77-C001C94C0299")]
  public interface ILanguageService
  {
    ICodeSource CreateSource();

    void CreateEditorSource(ICodeEditor editor);
  }
}

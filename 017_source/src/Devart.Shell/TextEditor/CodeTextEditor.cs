using Devart.Shell.LanguageService;

namespace Devart.Shell
{
  public class CodeTextEditor : TextEditor
  {
    public CodeTextEditor(IDocumentView view)
      : base(view)
    {
      Lexer = new RegionParser();
    }
  }
}

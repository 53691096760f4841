using System.Drawing;
using Devart.Shell.Common.Utils;
using Devart.Shell.LanguageService;

namespace Devart.Shell
{
  public class CodeTextEditor : TextEditor, ICodeEditor
  {
    public CodeTextEditor(IDocumentView view)
      : base(view)
    {
      Lexer = new RegionParser();
    }

    public ICodeSource Source { get; set; }

    public IEditorSource EditorSource
    {
      get { return Source as IEditorSource; }
    }

    public TextSpan? GetValidBreakpointSpan(IIocContainer container, Point point, bool exactly)
    {
      return null;
    }
  }
}

using QWhale.Syntax;

namespace Devart.Shell
{
  public class XmlTextEditor : TextEditor
  {
    public XmlTextEditor(IDocumentView view)
      : base(view)
    {
      Lexer = new XmlParser();
    }
  }
}

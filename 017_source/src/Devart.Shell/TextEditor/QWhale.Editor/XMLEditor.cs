using Devart.Shell;

namespace QWhale.Editor
{
  public class XMLEditor : XmlTextEditor
  {
    public XMLEditor(IDocumentView view)
      : base(view)
    {
    }
  }
}

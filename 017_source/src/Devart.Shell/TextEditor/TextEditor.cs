namespace Devart.Shell
{
  public class TextEditor : BaseEditor
  {
    public TextEditor(IDocumentView view)
      : base(view)
    {
    }
  }
}

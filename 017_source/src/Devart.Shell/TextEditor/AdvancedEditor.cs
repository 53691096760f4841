namespace Devart.Shell
{
  public class AdvancedEditor : CodeTextEditor
  {
    public AdvancedEditor(IDocumentView view)
      : base(view)
    {
    }
  }
}

namespace Devart.Shell
{
  public class BasicCodeTextEditor : CodeTextEditor
  {
    public BasicCodeTextEditor()
      : base(null)
    {
    }
  }
}

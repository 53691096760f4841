namespace Devart.Shell
{
  public class BasicEditor : BaseEditor
  {
    public BasicEditor()
      : base(null)
    {
    }
  }
}

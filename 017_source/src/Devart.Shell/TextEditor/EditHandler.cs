using QWhale.Editor;

namespace Devart.Shell.Internal
{
  public class EditHandler : SyntaxEdit
  {
    public void BeginBlockUpdate()
    {
      Source.BeginUpdate();
    }

    public void EndBlockUpdate()
    {
      Source.EndUpdate();
    }
  }
}

using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public interface IDockingManager
  {
    IToolWindow AddPanel(DockingSide side, string caption, Control control, int imageId);
  }
}

using System.Windows.Forms;

namespace Devart.Shell.Controls
{
  public interface ICheckable
  {
    CheckState CheckState { get; set; }

    bool Enabled { get; }
  }
}

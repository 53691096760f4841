using System.ComponentModel;
using DevExpress.XtraBars;

namespace Devart.Shell.Controls
{
  public class StyledBarAndDockingController : BarAndDockingController
  {
    public StyledBarAndDockingController(IContainer container)
      : base(container)
    {
    }
  }
}

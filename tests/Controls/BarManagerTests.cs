using System.ComponentModel;
using System.Linq;
using Devart.Shell.UI.Utils;
using Devart.Shell.UI.XtraBars;
using Xunit;

namespace Tests.Controls
{
  public class BarManagerTests
  {
    [Fact]
    public void ManagerMadeInAContainerPutsItselfItsControllerAndItsToolTipControllerThere()
    {
      using (Container container = new Container())
      {
        DBarManager manager = new DBarManager(container);
        IComponent[] components = container.Components.Cast<IComponent>().ToArray();

        DToolTipController toolTips = Assert.IsType<DToolTipController>(manager.ToolTipController);
        Assert.Contains(manager, components);
        Assert.Contains(manager.Controller, components);
        Assert.Contains(toolTips, components);
        Assert.Equal(500, toolTips.InitialDelay);
        Assert.Equal(150, toolTips.ReshowDelay);
      }
    }
  }
}

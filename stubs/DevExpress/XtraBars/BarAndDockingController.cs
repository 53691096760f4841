// Stand-in for DevExpress.XtraBars.BarAndDockingController (DevExpress is not served): the bar settings shared by managers.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
  public class BarAndDockingController : Component, ISupportInitialize
  {
    private readonly BarManagerProperties propertiesBar = new BarManagerProperties();

    public BarAndDockingController()
    {
    }

    public BarAndDockingController(IContainer container)
    {
      container.Add(this);
    }

    public BarManagerProperties PropertiesBar
    {
      get { return propertiesBar; }
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }
}

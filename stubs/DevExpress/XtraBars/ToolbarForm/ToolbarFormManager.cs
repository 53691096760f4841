// Stand-in for DevExpress.XtraBars.ToolbarForm.ToolbarFormManager (DevExpress is not served): the bar manager of a toolbar form.
using System.ComponentModel;

namespace DevExpress.XtraBars.ToolbarForm
{
  public class ToolbarFormManager : BarManager
  {
    public ToolbarFormManager()
    {
    }

    public ToolbarFormManager(IContainer container)
      : base(container)
    {
    }
  }
}

/*
 * Toolbar form manager set up through the shared DBarManager.InitializeComponent routine, but
 * without the image list and glyph sizing that DBarManager's own InitializeComponent adds.
 */
using DevExpress.XtraBars.ToolbarForm;
using System.ComponentModel;

namespace Devart.Shell.UI.XtraBars
{
  public class DToolbarFormManager : ToolbarFormManager
  {
    public DToolbarFormManager() 
    {
      InitializeComponent();
    }

    public DToolbarFormManager(IContainer container) : base(container)
    {
      InitializeComponent(container);
    }

    public override void BeginInit()
    {
      base.BeginInit();
      // Keeps the controller's initialization bracketed together with the manager's.
      Controller.BeginInit();
    }

    public override void EndInit()
    {
      base.EndInit();
      Controller.EndInit();
    }

    protected virtual void InitializeComponent(IContainer container = null)
    {
      DBarManager.InitializeComponent(this, container);
    }
  }
}

/*
 * Bar manager that disables user customization and installs DBarAndDockingController and
 * DToolTipController. It also applies the shared image list and glyph sizes scaled from 16 and 32.
 * The static InitializeComponent is shared with DToolbarFormManager.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.ToolbarForm;
using System.ComponentModel;
using System.Drawing;

using Devart.Shell.Common.Utils;
using Devart.Shell.UI.Utils;

namespace Devart.Shell.UI.XtraBars
{
  public class DBarManager : ToolbarFormManager
  {
    static DBarManager()
    {
      // A static setting, shared by all managers: submenus open on hover only when accessibility
      // customization is not allowed.
      OpenSubMenuOnHover = !MiscUtils.AccessibilityCustomizationAllowed;
    }

    public DBarManager() 
    {
      InitializeComponent();
    }

    public DBarManager(IContainer container) : base(container)
    {
      InitializeComponent(container);
    }

    public override void BeginInit()
    {
      base.BeginInit();
      Controller.BeginInit();
    }

    public override void EndInit()
    {
      base.EndInit();
      Controller.EndInit();
    }

    public static void InitializeImages(BarManager manager)
    {
      // Leaves Images null when the Images service is not available.
      manager.Images = ServiceManager.Images?.ImageList;

      int size = WinUtils.Scale(16);
      int sizeLarge = WinUtils.Scale(32);

      manager.Controller.PropertiesBar.DefaultGlyphSize = new Size(size, size);
      manager.Controller.PropertiesBar.DefaultLargeGlyphSize = new Size(sizeLarge, sizeLarge);
    }

    internal static void InitializeComponent(BarManager c, IContainer container = null)
    {
      c.AllowCustomization = false;
      c.AllowQuickCustomization = false;
      c.AllowShowToolbarsPopup = false;
      c.AllowMoveBarOnToolbar = false;
      c.ShowFullMenus = true;

      c.Controller = container == null
        ? new DBarAndDockingController()
        : new DBarAndDockingController(container);

      c.ToolTipController = container == null
        ? new DToolTipController()
        : new DToolTipController(container);
    }

    protected virtual void InitializeComponent(IContainer container = null)
    {
      InitializeComponent(this, container);
      InitializeImages(this);
    }
  }
}

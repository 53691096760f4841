/*
 * Popup menu that stamps its AccessibleName onto the popup bar control and the submenu form as
 * each is created. It also keeps a static flag saying whether a DPopupMenu is open.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Forms;
using System.ComponentModel;

using Devart.Shell.Common.Utils;
using Devart.Shell.Properties;

namespace Devart.Shell.UI.XtraBars
{
  public class DPopupMenu : PopupMenu
  {
    /// <summary>
    /// Defaults to the literal "Context" when accessibility customization is allowed, and otherwise
    /// to the localized resource string.
    /// </summary>
    private string fAccessibleName = MiscUtils.AccessibilityCustomizationAllowed ? "Context" : ControlsSR.ContextMenuAccessibleName;

    public static bool IsVisible { get; private set; }

    public DPopupMenu()
    {
    }

    public DPopupMenu(IContainer container) : base(container)
    {
    }

    public DPopupMenu(BarManager manager) : base(manager)
    {
    }

    /// <summary>
    /// Read only when the popup control and form are created, so a later change does not rename
    /// controls already built.
    /// </summary>
    public string AccessibleName
    {
      get { return fAccessibleName; }
      set { fAccessibleName = value; }
    }

    protected override PopupMenuBarControl CreatePopupControl(BarManager manager)
    {
      PopupMenuBarControl popupMenuBarControl = base.CreatePopupControl(manager);
      popupMenuBarControl.AccessibleName = AccessibleName;

      return popupMenuBarControl;
    }

    protected override SubMenuControlForm CreateForm(BarManager manager, PopupMenuBarControl pc)
    {
      SubMenuControlForm subMenuControlForm = base.CreateForm(manager, pc);
      subMenuControlForm.AccessibleName = AccessibleName;

      return subMenuControlForm;
    }

    protected override void OnPopup()
    {
      // Set before base.OnPopup so that any code it runs already sees the menu as visible.
      IsVisible = true;

      base.OnPopup();
    }

    protected override void OnCloseUp(CustomPopupBarControl prevControl)
    {
      IsVisible = false;

      base.OnCloseUp(prevControl);
    }
  }
}

// Stand-in for DevExpress.XtraBars.Accessible.BaseLinkAccessible (DevExpress is not served): the accessible of a link: its item's caption as name.
using System.Windows.Forms;
using DevExpress.Accessibility;

namespace DevExpress.XtraBars.Accessible
{
  public class BaseLinkAccessible : BaseAccessible
  {
    public BaseLinkAccessible(BarItemLink link)
    {
      Link = link;
    }

    public BarItemLink Link { get; private set; }

    public BarItem Item
    {
      get { return Link.Item; }
    }

    protected override string GetName()
    {
      return Item.Caption;
    }

    protected override AccessibleRole GetRole()
    {
      return AccessibleRole.MenuItem;
    }

    protected override AccessibleStates GetState()
    {
      return Item.Enabled ? AccessibleStates.Focusable : AccessibleStates.Unavailable;
    }
  }
}

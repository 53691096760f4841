// Stand-in for DevExpress.Accessibility.Tab.TabControlAccessible (DevExpress is not served): the accessible of a tab control: one page-tab child per page.
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace DevExpress.Accessibility.Tab
{
  public class TabControlAccessible : BaseAccessible
  {
    public TabControlAccessible(IXtraTab tabControl)
    {
      TabControl = tabControl;
    }

    public IXtraTab TabControl { get; private set; }

    protected override string GetName()
    {
      return (TabControl as Control)?.Name;
    }

    protected override AccessibleRole GetRole()
    {
      return AccessibleRole.PageTabList;
    }

    protected override void OnChildrenCountChanged()
    {
      Children.Clear();
      for (int i = 0; i < TabControl.PageCount; i++)
        Children.Add(new TabPageHeaderAccessible(TabControl, TabControl.GetTabPage(i)));
    }
  }
}

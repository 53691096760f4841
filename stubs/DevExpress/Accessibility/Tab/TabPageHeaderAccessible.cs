// Stand-in for DevExpress.Accessibility.Tab.TabPageHeaderAccessible (DevExpress is not served): the accessible of a page's tab: the page's text as name.
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace DevExpress.Accessibility.Tab
{
  public class TabPageHeaderAccessible : BaseAccessible
  {
    public TabPageHeaderAccessible(IXtraTab tabControl, IXtraTabPage page)
    {
      TabControl = tabControl;
      Page = page;
    }

    public IXtraTab TabControl { get; private set; }

    public IXtraTabPage Page { get; private set; }

    protected override string GetName()
    {
      return Page.Text;
    }

    protected override AccessibleRole GetRole()
    {
      return AccessibleRole.PageTab;
    }
  }
}

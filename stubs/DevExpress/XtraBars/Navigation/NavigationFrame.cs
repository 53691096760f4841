// Stand-in for DevExpress.XtraBars.Navigation.NavigationFrame (DevExpress is not served): a panel that shows one of its pages.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
  public class NavigationFrame : Panel
  {
    private NavigationPageBase selectedPage;

    public NavigationFrame()
    {
      Pages = new NavigationPageCollection(this);
    }

    public NavigationPageCollection Pages { get; private set; }

    public DefaultBoolean AllowTransitionAnimation { get; set; }

    public NavigationPageBase SelectedPage
    {
      get { return selectedPage; }
      set
      {
        selectedPage = value;
        foreach (NavigationPageBase page in Pages)
          page.Visible = page == value;
      }
    }

    public override Size GetPreferredSize(Size proposedSize)
    {
      return selectedPage != null ? selectedPage.GetPreferredSize(proposedSize) : base.GetPreferredSize(proposedSize);
    }
  }

  public class NavigationPageCollection : List<NavigationPageBase>
  {
    private readonly NavigationFrame owner;

    public NavigationPageCollection(NavigationFrame owner)
    {
      this.owner = owner;
    }

    public new void AddRange(IEnumerable<NavigationPageBase> pages)
    {
      foreach (NavigationPageBase page in pages)
      {
        Add(page);
        page.Dock = DockStyle.Fill;
        page.Visible = page == owner.SelectedPage;
        owner.Controls.Add(page);
      }
    }
  }
}

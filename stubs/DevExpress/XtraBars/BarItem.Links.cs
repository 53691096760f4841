// Stand-in for DevExpress.XtraBars.BarItem (DevExpress is not served): the item's visibility and the links menus hold of it, whose group start the menu shows.
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
  public partial class BarItem
  {
    private readonly List<LinkPersistInfo> links = new List<LinkPersistInfo>();

    public BarItemVisibility Visibility { get; set; }

    public IList<LinkPersistInfo> Links
    {
      get { return links; }
    }
  }
}

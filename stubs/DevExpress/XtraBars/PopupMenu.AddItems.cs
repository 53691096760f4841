// Stand-in for DevExpress.XtraBars.PopupMenu (DevExpress is not served): items added to the menu as its links.
namespace DevExpress.XtraBars
{
  public partial class PopupMenu
  {
    public void AddItems(params BarItem[] items)
    {
      foreach (BarItem item in items)
      {
        LinkPersistInfo info = new LinkPersistInfo(item);
        linksPersistInfo.Add(info);
        item.Links.Add(info);
      }
    }
  }
}

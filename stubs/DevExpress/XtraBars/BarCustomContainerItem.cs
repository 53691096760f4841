// Stand-in for DevExpress.XtraBars.BarCustomContainerItem (DevExpress is not served): an item holding the links of a drop-down.
namespace DevExpress.XtraBars
{
  public class BarCustomContainerItem : BarItem
  {
    private readonly LinksInfo linksPersistInfo = new LinksInfo();

    public BarCustomContainerItem()
    {
    }

    public BarCustomContainerItem(BarManager manager)
      : base(manager)
    {
    }

    public LinksInfo LinksPersistInfo
    {
      get { return linksPersistInfo; }
    }
  }
}

// Stand-in for DevExpress.XtraBars.LinkPersistInfo (DevExpress is not served): one persisted link: its item and whether it begins a group.
namespace DevExpress.XtraBars
{
  public class LinkPersistInfo
  {
    public LinkPersistInfo(BarItem item)
      : this(item, false)
    {
    }

    public LinkPersistInfo(BarItem item, bool beginGroup)
    {
      Item = item;
      BeginGroup = beginGroup;
    }

    public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
      : this(item, beginGroup)
    {
      UserDefine = userDefine;
      Width = width;
    }

    public BarLinkUserDefines UserDefine { get; set; }

    public int Width { get; set; }

    public BarItem Item { get; set; }

    public bool BeginGroup { get; set; }

    public bool IsEquals(LinkPersistInfo info)
    {
      return info != null && info.Item == Item && info.BeginGroup == BeginGroup;
    }
  }
}

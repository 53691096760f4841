// Stand-in for DevExpress.XtraBars.LinksInfo (DevExpress is not served): the persisted list of a bar's or menu's links.
using System;
using System.Collections;

namespace DevExpress.XtraBars
{
  public class LinksInfo : CollectionBase, ICloneable
  {
    public LinkPersistInfo this[int index]
    {
      get { return (LinkPersistInfo)List[index]; }
    }

    public int Add(LinkPersistInfo info)
    {
      return List.Add(info);
    }

    public void AddRange(LinkPersistInfo[] infos)
    {
      foreach (LinkPersistInfo info in infos)
        Add(info);
    }

    public object Clone()
    {
      LinksInfo result = new LinksInfo();
      foreach (LinkPersistInfo info in List)
        result.Add(new LinkPersistInfo(info.Item, info.BeginGroup));
      return result;
    }
  }
}

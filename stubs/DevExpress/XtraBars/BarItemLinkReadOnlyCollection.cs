// Stand-in for DevExpress.XtraBars.BarItemLinkReadOnlyCollection (DevExpress is not served): the links of a bar or menu.
using System.Collections;

namespace DevExpress.XtraBars
{
  public class BarItemLinkReadOnlyCollection : ReadOnlyCollectionBase
  {
    internal BarItemLink Add(BarItemLink link, bool beginGroup)
    {
      link.BeginGroup = beginGroup;
      InnerList.Add(link);
      return link;
    }
  }
}

// Stand-in for DevExpress.XtraTab.IXtraTab (DevExpress is not served): a tab control's pages.
namespace DevExpress.XtraTab
{
  public interface IXtraTab
  {
    int PageCount { get; }

    IXtraTabPage GetTabPage(int index);
  }
}

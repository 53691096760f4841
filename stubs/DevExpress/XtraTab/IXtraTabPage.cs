// Stand-in for DevExpress.XtraTab.IXtraTabPage (DevExpress is not served): a tab page's text.
namespace DevExpress.XtraTab
{
  public interface IXtraTabPage
  {
    string Text { get; set; }
  }
}

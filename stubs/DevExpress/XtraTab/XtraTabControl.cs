// Stand-in for DevExpress.XtraTab.XtraTabControl (DevExpress is not served): a WinForms tab control whose accessibility object comes from its DevExpress accessible when one is set.
using System.Windows.Forms;
using DevExpress.Accessibility;

namespace DevExpress.XtraTab
{
  public partial class XtraTabControl : TabControl, IXtraTab
  {
    private BaseAccessible dxAccessible;

    public XtraTabPage SelectedTabPage
    {
      get { return SelectedTab as XtraTabPage; }
      set { SelectedTab = value; }
    }

    public int PageCount
    {
      get { return TabPages.Count; }
    }

    public IXtraTabPage GetTabPage(int index)
    {
      return TabPages[index] as IXtraTabPage;
    }

    protected override AccessibleObject CreateAccessibilityInstance()
    {
      if (dxAccessible == null)
        return base.CreateAccessibilityInstance();
      dxAccessible.UpdateChildren();
      return dxAccessible.Accessible;
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);
      dxAccessible?.UpdateChildren();
    }

    protected override void OnControlRemoved(ControlEventArgs e)
    {
      base.OnControlRemoved(e);
      dxAccessible?.UpdateChildren();
    }
  }
}

using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace Devart.SytaTor.Compare
{
  public class CompareTabControl : XtraTabControl
  {
    private readonly Dictionary<TabPage, string> counters = new Dictionary<TabPage, string>();

    public CompareTabControl()
    {
      DrawMode = TabDrawMode.OwnerDrawFixed;
    }

    public void SetRecordCountText(XtraTabPage page, long count)
    {
      SetRecordCountText(page, count.ToString(CultureInfo.CurrentCulture));
    }

    public void SetRecordCountText(XtraTabPage page, string countText)
    {
      counters[page] = countText;
      Invalidate();
    }

    public string GetTabPageCaption(XtraTabPage page)
    {
      string counter;
      return counters.TryGetValue(page, out counter) ? string.Format(CultureInfo.CurrentCulture, "{0} ({1})", page.Text, counter) : page.Text;
    }

    public IList<XtraTabPage> CalcTabPageHeaderMinWidth()
    {
      return null;
    }

    public int GetPageSpacingForIndex(XtraTabPage page)
    {
      return 0;
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      base.OnDrawItem(e);
      var page = (XtraTabPage)base.TabPages[e.Index];
      TextRenderer.DrawText(e.Graphics, GetTabPageCaption(page), Font, e.Bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
    }
  }
}

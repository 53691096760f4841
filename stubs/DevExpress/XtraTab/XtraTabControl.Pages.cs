// Stand-in for DevExpress.XtraTab.XtraTabControl (DevExpress is not served): its pages as tab pages, the selected page by index and its change event, the header images and options (plain WinForms tabs).
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
  public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

  public partial class XtraTabControl
  {
    private XtraTabPage previousPage;

    public event TabPageChangedEventHandler SelectedPageChanged;

    public new XtraTabPageCollection TabPages
    {
      get { return new XtraTabPageCollection(this); }
    }

    public int SelectedTabPageIndex
    {
      get { return SelectedIndex; }
      set { SelectedIndex = value; }
    }

    public object Images
    {
      get { return ImageList; }
      set { ImageList = value as ImageList; }
    }

    public string PaintStyleName { get; set; }

    public DefaultBoolean ShowTabHeader { get; set; }

    public new DefaultBoolean ShowToolTips
    {
      get { return base.ShowToolTips ? DefaultBoolean.True : DefaultBoolean.False; }
      set { base.ShowToolTips = value != DefaultBoolean.False; }
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      base.OnSelectedIndexChanged(e);
      XtraTabPage page = SelectedTabPage;
      SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previousPage, page));
      previousPage = page;
    }

    internal TabPageCollection BasePages
    {
      get { return base.TabPages; }
    }
  }

  public class TabPageChangedEventArgs : EventArgs
  {
    public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
    {
      PrevPage = prevPage;
      Page = page;
    }

    public XtraTabPage PrevPage { get; private set; }

    public XtraTabPage Page { get; private set; }
  }

  public class XtraTabPageCollection : IEnumerable
  {
    private readonly XtraTabControl owner;

    public XtraTabPageCollection(XtraTabControl owner)
    {
      this.owner = owner;
    }

    public int Count
    {
      get { return owner.BasePages.Count; }
    }

    public XtraTabPage this[int index]
    {
      get { return (XtraTabPage)owner.BasePages[index]; }
    }

    public void Add(XtraTabPage page)
    {
      page.Owner = owner;
      owner.BasePages.Add(page);
    }

    public void AddRange(XtraTabPage[] pages)
    {
      foreach (XtraTabPage page in pages)
        Add(page);
    }

    public IEnumerator GetEnumerator()
    {
      return owner.BasePages.GetEnumerator();
    }
  }
}

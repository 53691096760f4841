// Stand-in for DevExpress.XtraTab.XtraTabPage (DevExpress is not served): the header image, width and whether the page shows among its control's tabs.
using System.Drawing;

namespace DevExpress.XtraTab
{
  public partial class XtraTabPage
  {
    private bool pageVisible = true;
    private int index;

    internal XtraTabControl Owner { get; set; }

    public Image Image { get; set; }

    public int TabPageWidth { get; set; }

    public bool PageVisible
    {
      get { return pageVisible; }
      set
      {
        if (pageVisible == value)
          return;
        pageVisible = value;
        if (Owner == null)
          return;
        if (!value)
        {
          index = Owner.BasePages.IndexOf(this);
          Owner.BasePages.Remove(this);
        }
        else
          Owner.BasePages.Insert(System.Math.Min(index, Owner.BasePages.Count), this);
      }
    }
  }
}

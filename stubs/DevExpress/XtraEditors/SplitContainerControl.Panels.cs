// Stand-in for DevExpress.XtraEditors.SplitContainerControl (DevExpress is not served): its two group panels with a minimum size, which panels are shown and which keeps its size.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public partial class SplitContainerControl
  {
    private SplitGroupPanel panel1;
    private SplitGroupPanel panel2;

    public new SplitGroupPanel Panel1
    {
      get { return panel1 ?? (panel1 = new SplitGroupPanel(this, base.Panel1, true)); }
    }

    public new SplitGroupPanel Panel2
    {
      get { return panel2 ?? (panel2 = new SplitGroupPanel(this, base.Panel2, false)); }
    }

    public SplitPanelVisibility PanelVisibility
    {
      get { return Panel1Collapsed ? SplitPanelVisibility.Panel2 : Panel2Collapsed ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both; }
      set
      {
        Panel1Collapsed = value == SplitPanelVisibility.Panel2;
        Panel2Collapsed = value == SplitPanelVisibility.Panel1;
      }
    }

    public new SplitFixedPanel FixedPanel
    {
      get { return (SplitFixedPanel)base.FixedPanel; }
      set { base.FixedPanel = (FixedPanel)value; }
    }
  }

  public class SplitGroupPanel : Panel
  {
    private readonly SplitContainer owner;
    private readonly bool first;

    internal SplitGroupPanel(SplitContainer owner, SplitterPanel panel, bool first)
    {
      this.owner = owner;
      this.first = first;
      Dock = DockStyle.Fill;
      panel.Controls.Add(this);
    }

    public int MinSize
    {
      get { return first ? owner.Panel1MinSize : owner.Panel2MinSize; }
      set
      {
        if (first)
          owner.Panel1MinSize = value;
        else
          owner.Panel2MinSize = value;
      }
    }
  }

  public enum SplitPanelVisibility
  {
    Both,
    Panel1,
    Panel2
  }

  public enum SplitFixedPanel
  {
    None,
    Panel1,
    Panel2
  }
}

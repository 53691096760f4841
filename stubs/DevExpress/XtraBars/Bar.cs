// Stand-in for DevExpress.XtraBars.Bar (DevExpress is not served): a tool strip docked at the top of its manager's form, showing its links.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
  public class Bar : Component
  {
    private readonly LinksInfo linksPersistInfo = new LinksInfo();
    private BarManager manager;
    private ToolStrip barControl;

    public Bar()
    {
    }

    public Bar(BarManager manager)
      : this(manager, string.Empty)
    {
    }

    public Bar(BarManager manager, string name)
    {
      BarName = name;
      Manager = manager;
    }

    public string BarName { get; set; }

    public BarOptions OptionsBar { get; } = new BarOptions();

    public BarDockStyle DockStyle { get; set; }

    public BarCanDockStyle CanDockStyle { get; set; }

    public int DockRow { get; set; }

    public int DockCol { get; set; }

    public BarManager Manager
    {
      get { return manager; }
      set
      {
        manager?.RemoveBar(this);
        manager = value;
        manager?.AddBar(this);
      }
    }

    public LinksInfo LinksPersistInfo
    {
      get { return linksPersistInfo; }
    }

    public ToolStrip BarControl
    {
      get { return barControl; }
    }

    public virtual void SetCurrentStateAsDefault()
    {
    }

    protected virtual void OnBarControlChanged()
    {
    }

    internal void UpdateBarControl()
    {
      if (barControl == null)
      {
        barControl = new ToolStrip { Dock = System.Windows.Forms.DockStyle.Top };
        manager.Form.Controls.Add(barControl);
        OnBarControlChanged();
      }
      barControl.Items.Clear();
      BarItemLinkReadOnlyCollection links = new BarItemLinkReadOnlyCollection();
      foreach (LinkPersistInfo info in linksPersistInfo)
        barControl.Items.AddRange(links.Add(info.Item.CreateLink(links, this), info.BeginGroup).CreateToolStripItems(manager));
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && barControl != null)
      {
        barControl.Dispose();
        barControl = null;
      }
      base.Dispose(disposing);
    }
  }
}

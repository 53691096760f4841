// Stand-in for DevExpress.XtraBars.BarManager (DevExpress is not served): keeps a form's bars; they show as tool strips on the form, and item clicks come back through ItemClick.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
  public class BarManager : Component, ISupportInitialize
  {
    private readonly List<Bar> bars = new List<Bar>();
    private Control form;
    private int initCount;

    public BarManager()
    {
    }

    public BarManager(IContainer container)
    {
      container.Add(this);
    }

    static BarManager()
    {
      OpenSubMenuOnHover = true;
    }

    public static bool OpenSubMenuOnHover { get; set; }

    public bool AllowCustomization { get; set; }

    public bool AllowQuickCustomization { get; set; }

    public bool AllowShowToolbarsPopup { get; set; }

    public bool AllowMoveBarOnToolbar { get; set; }

    public bool ShowFullMenus { get; set; }

    public int MaxItemId { get; set; }

    public Bars Bars
    {
      get { return new Bars(this); }
    }

    public BarManagerItems Items { get; } = new BarManagerItems();

    public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();

    public object Images { get; set; }

    public BarAndDockingController Controller { get; set; }

    public ToolTipController ToolTipController { get; set; }

    public Control Form
    {
      get { return form; }
      set
      {
        form = value;
        UpdateBars();
      }
    }

    public event ItemClickEventHandler ItemClick;

    public virtual void BeginInit()
    {
      initCount++;
    }

    public virtual void EndInit()
    {
      if (initCount > 0)
        initCount--;
      UpdateBars();
    }

    internal void AddBar(Bar bar)
    {
      bars.Add(bar);
      UpdateBars();
    }

    internal void RemoveBar(Bar bar)
    {
      bars.Remove(bar);
    }

    internal void RaiseItemClick(ItemClickEventArgs e)
    {
      ItemClick?.Invoke(this, e);
    }

    private void UpdateBars()
    {
      if (initCount > 0 || form == null)
        return;
      foreach (Bar bar in bars)
        bar.UpdateBarControl();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        foreach (Bar bar in bars.ToArray())
          bar.Dispose();
        bars.Clear();
      }
      base.Dispose(disposing);
    }
  }
}

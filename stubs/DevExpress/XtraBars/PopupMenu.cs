// Stand-in for DevExpress.XtraBars.PopupMenu (DevExpress is not served): a context menu strip that shows the menu's links at a screen point.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Forms;

namespace DevExpress.XtraBars
{
  public partial class PopupMenu : Component, ISupportInitialize
  {
    private readonly LinksInfo linksPersistInfo = new LinksInfo();
    private SubMenuControlForm form;

    public PopupMenu()
    {
    }

    public PopupMenu(IContainer container)
    {
      container.Add(this);
    }

    public PopupMenu(BarManager manager)
    {
      Manager = manager;
    }

    public BarManager Manager { get; set; }

    public string Name { get; set; }

    public LinksInfo LinksPersistInfo
    {
      get { return linksPersistInfo; }
    }

    public event EventHandler Popup;

    public event EventHandler CloseUp;

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    public void ShowPopup(Point point)
    {
      ClosePopup();
      PopupMenuBarControl control = CreatePopupControl(Manager);
      form = CreateForm(Manager, control);
      BarItemLinkReadOnlyCollection links = new BarItemLinkReadOnlyCollection();
      foreach (LinkPersistInfo info in linksPersistInfo)
        form.Items.AddRange(links.Add(info.Item.CreateLink(links, this), info.BeginGroup).CreateToolStripItems(Manager));
      form.Closed += (sender, e) => OnCloseUp(control);
      OnPopup();
      form.Show(point);
    }

    protected virtual PopupMenuBarControl CreatePopupControl(BarManager manager)
    {
      return new PopupMenuBarControl();
    }

    protected virtual SubMenuControlForm CreateForm(BarManager manager, PopupMenuBarControl pc)
    {
      pc.Form = new SubMenuControlForm(manager, pc);
      return pc.Form;
    }

    protected virtual void OnPopup()
    {
      Popup?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnCloseUp(CustomPopupBarControl prevControl)
    {
      CloseUp?.Invoke(this, EventArgs.Empty);
    }

    private void ClosePopup()
    {
      if (form == null)
        return;
      form.Close();
      form.Dispose();
      form = null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        ClosePopup();
      base.Dispose(disposing);
    }
  }
}

/*
 * Edit item whose links are created as DBarEditItemLink, which gives each placement a
 * DEditLinkAccessible. The constructors only forward to the base; the editor-name one is
 * protected, for subclasses.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraBars
{
  public class DBarEditItem : BarEditItem
  {
    public DBarEditItem() : base()
    {
    }

    public DBarEditItem(BarManager manager) : base(manager)
    {
    }

    public DBarEditItem(BarManager manager, RepositoryItem edit) : base (manager, edit)
    {
    }

    protected DBarEditItem(BarManager manager, string editorName) : base(manager, editorName) 
    {
    }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new DBarEditItemLink(links, item, linkedObject);
    }
  }
}

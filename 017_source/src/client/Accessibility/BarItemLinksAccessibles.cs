/*
 * Subclasses stock DevExpress bar-link accessibles. Each one's CreateAccessibleObject returns a
 * LinkAccessibleObject, which reports one child: a BaseAccessibleName carrying the bar item's
 * Name. The edit-link variant also maps Value to the editor's text.
 */
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Accessible;
using DevExpress.XtraEditors.Repository;

namespace Devart.Shell.UI.Accessibility;

internal class DBaseButtonLinkAccessible : BaseButtonLinkAccessible
{
    public DBaseButtonLinkAccessible(BarBaseButtonItemLink itemLink) : base(itemLink)
    {
    }

    /// <summary>
    /// The same override appears in every link class here, so each link type exposes the item-name
    /// child.
    /// </summary>
    protected override AccessibleObject CreateAccessibleObject()
    {
        return new LinkAccessibleObject(this);
    }
}

internal class DBaseMenuLinkAccessible : BaseMenuLinkAccessible
{
    public DBaseMenuLinkAccessible(BarCustomContainerItemLink itemLink) : base(itemLink)
    {
    }

    protected override AccessibleObject CreateAccessibleObject()
    {
        return new LinkAccessibleObject(this);
    }
}

internal class DButtonLinkAccessible : ButtonLinkAccessible
{
    public DButtonLinkAccessible(BarButtonItemLink itemLink) : base(itemLink)
    {
    }

    protected override AccessibleObject CreateAccessibleObject()
    {
        return new LinkAccessibleObject(this);
    }
}

/// <summary>
/// The name is captured once, in the constructor, so renaming the item later is not reflected. It
/// is null when the owner has no Item.
/// </summary>
internal class BaseAccessibleName : BaseAccessibleObjectCore
{
    private readonly string name;

    public BaseAccessibleName(BaseLinkAccessible owner) : base(owner)
    {
        name = owner.Item?.Name;
    }

    public override string Name => name;
}

internal class LinkAccessibleObject : BaseAccessibleObjectCore
{
    private readonly BaseAccessibleName nameObject;

    public LinkAccessibleObject(BaseLinkAccessible owner) : base(owner)
    {
        nameObject = new BaseAccessibleName(owner);
    }

    /// <summary>
    /// Always one child, the name object, whatever the link contains.
    /// </summary>
    public override int GetChildCount()
    {
        return 1;
    }

    /// <summary>
    /// The index is not checked; every index returns the same name object.
    /// </summary>
    public override AccessibleObject GetChild(int index)
    {
        return nameObject;
    }
}

internal class DStaticLinkAccessible : StaticLinkAccessible
{
    public DStaticLinkAccessible(BarStaticItemLink itemLink) : base(itemLink)
    {
    }

    protected override AccessibleObject CreateAccessibleObject()
    {
        return new LinkAccessibleObject(this);
    }
}

internal class DEditLinkAccessible : EditLinkAccessible
{
    public DEditLinkAccessible(BarEditItemLink link) : base(link)
    {
    }

    /// <summary>
    /// For a text editor, Value is EditValue cast as a string, which is null if EditValue is not a
    /// string. For any other editor, Value is the item's Caption.
    /// </summary>
    public override string Value
    {
        get
        {
            if (Item.Edit is RepositoryItemTextEdit)
            {
                return Item.EditValue as string;
            }
            return Item.Caption;
        }
        set
        {
            // Writes are ignored for editors that are not text edits, so the Caption can never be
            // changed through Value.
            if (Item.Edit is RepositoryItemTextEdit)
            {
                Item.EditValue = value;
            }
        }
    }

    protected override AccessibleObject CreateAccessibleObject()
    {
        return new LinkAccessibleObject(this);
    }
}

/*
 * Custom DevExpress accessibles. The check-button one derives the Checked state from the button
 * itself. The tab-control one rebuilds its children so each non-null page gets a
 * TabPageHeaderAccessible2. That header is named after the page control's Name and reports the
 * page text as Value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.Accessibility.Tab;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Devart.Shell.UI.Accessibility;

internal class CheckButtonAccessible2 : ButtonControlAccessible
{
    public CheckButtonAccessible2(CheckButton owner) : base(owner)
    {
    }

    private CheckButton CheckButton => (CheckButton)base.Control;

    protected override AccessibleStates GetState()
    {
        var baseState = base.GetState();

        if (CheckButton.Checked)
        {
            baseState |= AccessibleStates.Checked;
        }
        else
        {
            // Clearing the flag explicitly stops a Checked bit set by the base state from
            // surviving while the button is unchecked.
            baseState &= ~AccessibleStates.Checked;
        }

        return baseState;
    }
}

internal class XtraTabControlAccessible2 : TabControlAccessible
{
    public XtraTabControlAccessible2(IXtraTab ownerControl) : base(ownerControl)
    {
    }

    protected override void OnChildrenCountChanged()
    {
        base.OnChildrenCountChanged();
        
        // An empty list is left as is, so no headers are added in that case.
        if (Children.Count == 0)
        {
            return;
        }

        // Keeps every non-header child and drops the stock page headers, which the loop below
        // replaces.
        var restChildren = Children
            .Cast<BaseAccessible>().ToList();
        
        restChildren.RemoveAll(child => child is TabPageHeaderAccessible);

        for (var i = 0; i < TabControl.PageCount; i++)
        {
            var tabPage = TabControl.GetTabPage(i);
            if (tabPage != null)
            {
                // Headers are appended after the kept children, so they come last and follow page
                // order.
                restChildren.Add(new TabPageHeaderAccessible2(TabControl, tabPage));
            }
        }

        // Clear followed by AddRange swaps in the rebuilt list.
        Children.Clear();
        Children.AddRange(restChildren.ToArray());
    }
}

internal class TabPageHeaderAccessible2 : TabPageHeaderAccessible
{
    public TabPageHeaderAccessible2(IXtraTab ownerTable, IXtraTabPage ownerPage) : base(ownerTable, ownerPage)
    {
    }

    public override string Value => base.Page.Text;

    protected override string GetName()
    {
        if (base.Page is Control control)
        {
            // For example, a page control named "pageGeneral" gets the accessible name
            // "tipageGeneral".
            return $"ti{control.Name}";
        }

        return base.GetName();
    }
}

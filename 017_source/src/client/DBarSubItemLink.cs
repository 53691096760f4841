using System.Reflection;
using DevExpress.XtraBars;
using Devart.Shell.Core;
using Devart.Shell.UI.Accessibility;

namespace Devart.Shell.UI.XtraBars;

/// <summary>
/// A link within the <see cref="T:DevExpress.XtraBars.BarSubItem" /> that displays a drop-down within its drop-down.
/// </summary>
public class DBarSubItemLink : BarSubItemLink
{
    /// <summary>
    /// Initializes a new instance of the <see cref="T:Devart.Shell.UI.XtraBars.DBarSubItemLink" /> class with the specified parameters.
    /// </summary>
    /// <param name="links">The collection of links that contains this link.</param>
    /// <param name="item">The bar item that corresponds to this link.</param>
    /// <param name="linkedObject">The object that implements the <see cref="T:DevExpress.XtraBars.IBarAndDockingController" /> interface.</param>
    public DBarSubItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
        : base(links, item, linkedObject)
    {
    }

    /// <summary>
    /// Returns an accessibility instance for the current object.
    /// </summary>
    /// <returns>
    /// A <see cref="T:DevExpress.Accessibility.BaseAccessible"/>
    /// object that contains this accessibility object.
    /// </returns>
    protected override DevExpress.Accessibility.BaseAccessible CreateAccessibleInstance()
    {
        return new DBaseMenuLinkAccessible(this);
    }

    /// <summary>
    /// Performs custom actions when a new popup form is created.
    /// </summary>
    protected override void OnCreateForm()
    {
        base.OnCreateForm();

        if (Common.Utils.MiscUtils.AccessibilityCustomizationAllowed)
        {
            var property = GetType().BaseType.GetProperty("SubControl", BindingFlags.NonPublic | BindingFlags.Instance);
            var customPopupBarControl = (DevExpress.XtraBars.Controls.CustomPopupBarControl)property.GetValue(this);
            var form = customPopupBarControl.Form;

            form.AccessibleName = $"{Item.Name}.SubMenu";
        }
    }
}

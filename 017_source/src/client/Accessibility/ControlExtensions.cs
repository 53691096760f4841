/*
 * Extension methods that swap custom DevExpress accessible objects into tab controls and check
 * buttons. They store the object via Accessor.Set under the member name "dxAccessible". Both
 * public methods do nothing when accessibility customization is off.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Devart.Shell.Common.Utils;
using DevExpress.Accessibility;
using DevExpress.Accessibility.Tab;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Devart.Shell.UI.Accessibility;

/// <summary>
/// Provide extension methods for <see cref="Control"/> objects.
/// </summary>
public static class ControlExtensions
{
    public static void AttachCustomAccessibility(this XtraTabControl tabControl, BaseAccessible dxAccessibleObject = null)
    {
        if (!MiscUtils.AccessibilityCustomizationAllowed)
            return;

        // When the caller passes no object, a new XtraTabControlAccessible2 built for this control
        // is used.
        tabControl.SetXtraTabAccessibility(
            dxAccessibleObject ?? new XtraTabControlAccessible2(tabControl));
    }

    public static void AttachCustomAccessibility(this CheckButton checkButton, BaseAccessible dxAccessibleObject = null)
    {
        if (!MiscUtils.AccessibilityCustomizationAllowed)
            return;

        // With no argument, a CheckButtonAccessible2 is created so the Checked state is reported.
        checkButton.SetCheckButtonAccessibility(dxAccessibleObject ?? new CheckButtonAccessible2(checkButton));
    }

    private static void SetXtraTabAccessibility(this XtraTabControl tabControl, BaseAccessible accessible)
    {
        Accessor.Set(tabControl, "dxAccessible", accessible);
    }

    private static void SetCheckButtonAccessibility(this BaseControl control, BaseAccessible accessible)
    {
        Accessor.Set(control, "dxAccessible", accessible);
    }
}

using System.Windows.Forms;
using QeIB;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Navigation.Accessible;

namespace Devart.Shell.UI.XtraBars.Navigation.Accessible;

/// <summary>
/// Represents a <see cref="NavigationPageHeader"/> in the <see cref="NavigationPane"/>.
/// </summary>
public class DNavigationPageHeaderAccessible : NavigationPageHeaderAccessible
{
    private readonly rYx1 nameObject;

    /// <summary>
    /// Initializes a new instance of the <see cref="NavigationPageHeaderAccessible"/> class with the specified <see cref="NavigationPane"/> and <see cref="INavigationPageBase"/>.
    /// </summary>
    /// <param name="pane">
    /// A <see cref="NavigationPane"/> that contains the <see cref="INavigationPageBase"/>.
    /// </param>
    /// <param name="page">
    /// A <see cref="INavigationPageBase"/> to handle accessibility.
    /// </param>
    public DNavigationPageHeaderAccessible(NavigationPane pane, NavigationPageBase page) :
        base(pane, page)
    {
        nameObject = new rYx1(this, page.Name);
    }

    /// <inheritdoc />
    public override int GetChildCount()
    {
        return 1;
    }

    /// <inheritdoc />
    public override AccessibleObject GetChild(int index)
    {
        return nameObject;
    }
}

using Devart.Shell.Common.Utils;
using DevExpress.Accessibility;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Navigation.Accessible;

namespace Devart.Shell.UI.XtraBars.Navigation.Accessible;

/// <summary>
/// Represents accessibility settings for the <see ref="NavigationFrame"/> control.
/// </summary>
public class DNavigationFrameAccessible : NavigationFrameAccessible
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NavigationFrameAccessible"/> class, with the specified <see cref="NavigationFrame"/>.
    /// </summary>
    /// <param name="navigationFrame">
    /// A <see cref="NavigationFrame"/> to initialize the <see cref="NavigationFrameAccessible"/>.
    /// </param>
    public DNavigationFrameAccessible(NavigationFrame navigationFrame) : base(navigationFrame)
    {
    }

    /// <summary>
    /// Method for handling updating the NavigationPane's children
    /// </summary>
    protected override void OnChildrenCountChanged()
    {
        if (MiscUtils.AccessibilityCustomizationAllowed)
        {
            if (NavigationFrame is NavigationPane pane)
            {
                foreach (NavigationPageBase page in pane.Pages)
                {
                    AddChild(new DNavigationPageHeaderAccessible(pane, page));
                }

                if (pane.SelectedPage == null) return;

                AddChild(new NavigationPaneCaptionAccessible(pane, pane.SelectedPage));
                return;
            }
        }
        
        base.OnChildrenCountChanged();
    }
}

using Devart.Shell.UI.XtraBars.Navigation.Accessible;
using DevExpress.XtraBars.Navigation;

namespace Devart.Shell.UI.XtraBars.Navigation;

/// <summary>
/// Represents a tabbed panel.
/// </summary>
public class DTabPane : TabPane
{
    /// <inheritdoc />
    protected override DevExpress.Accessibility.BaseAccessible CreateAccessibleInstance()
        => new DNavigationFrameAccessible(this);
}

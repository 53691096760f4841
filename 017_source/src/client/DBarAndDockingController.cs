using Devart.Shell.Common.Utils;
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars;

/// <summary>
/// Controls common settings and appearances of other Bar and Docking components.
/// </summary>
public sealed class DBarAndDockingController : BarAndDockingController
{
    /// <summary>
    /// Initializes a new instance of the <see cref="T:Devart.Shell.UI.XtraBars.DBarAndDockingController" /> class.
    /// </summary>
    public DBarAndDockingController()
    {
        Initialize();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Devart.Shell.UI.XtraBars.DBarAndDockingController" /> class that runs on the specified container.
    /// </summary>
    /// <param name="components">The <see cref="T:System.ComponentModel.IContainer" /> which will be the new <see cref="T:Devart.Shell.UI.XtraBars.DBarAndDockingController" /> container.</param>
    /// <exception cref="T:System.ArgumentNullException"><paramref name="components" /> is <c>null</c>.</exception>
    public DBarAndDockingController(System.ComponentModel.IContainer components)
        : base(components)
    {
        Initialize();
    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private void Initialize()
    {
        PropertiesBar.ScaleIcons = false;
        PropertiesBar.AllowLinkLighting = false;
        PropertiesBar.MostRecentItemsPercent = 100;

        var smallSize = WinUtils.Scale(16);
        var bigSize = WinUtils.Scale(32);
        PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(smallSize, smallSize);
        PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(bigSize, bigSize);
    }
}

using DevExpress.Skins;
using DevExpress.Utils.Drawing;

namespace Devart.Shell.UI.Utils.Drawing;

/// <summary>
/// Represents a custom painter that customizes the look and feel of ITouchToggle.
/// </summary>
public class DSkinToggleObjectPainter : SkinToggleObjectPainter
{
    /// <inheritdoc />
    public DSkinToggleObjectPainter(ISkinProvider provider)
        : base(provider)
    {
    }

    /// <summary>
    /// Gets a value that determines the percentage of the toggle radius.
    /// </summary>
    protected override double PercentRatio
    {
        get { return 0.45; }
    }
}

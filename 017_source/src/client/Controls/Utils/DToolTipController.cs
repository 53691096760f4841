using System.ComponentModel;
using DevExpress.Utils;

namespace Devart.Shell.UI.Utils;

/// <summary>
/// Represents a controller that tracks ToolTips triggering events.
/// </summary>
public class DToolTipController : ToolTipController
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DToolTipController"/> class.
    /// </summary>
    public DToolTipController()
    {
        ReshowDelay = 150;
        InitialDelay = 500;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DToolTipController"/> class.
    /// </summary>
    /// <param name="component"></param>
    public DToolTipController(IContainer component) : base(component)
    {
        ReshowDelay = 150;
        InitialDelay = 500;
    }
}

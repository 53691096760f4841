using System.Windows.Forms;

namespace Devart.Shell.UI.Forms;

/// <summary>
/// Represents a specialized <see cref="FlowLayoutPanel"/>.
/// </summary>
public class DFlowLayoutPanel : FlowLayoutPanel
{
    public DFlowLayoutPanel()
    {
        Dock = DockStyle.Fill;
        AutoSize = true;
        Margin = Padding = Padding.Empty;
    }
}

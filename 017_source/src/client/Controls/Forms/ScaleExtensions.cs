using System.Windows.Forms;
using Devart.Shell.Common.Utils;

namespace Devart.Shell.UI.Forms;

public static class ScaleExtensions
{
    public static int ScaleInteger(this Control control, int value)
    {
        return WinUtils.Scale(value);
    }
}

// Stand-in for DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs and its handler (DevExpress is not served): the control and mouse position a tool tip is asked for.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
  public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

  public partial class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
  {
    public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
    {
      SelectedControl = selectedControl;
      ControlMousePosition = controlMousePosition;
    }

    public Control SelectedControl { get; private set; }

    public Point ControlMousePosition { get; private set; }
  }
}

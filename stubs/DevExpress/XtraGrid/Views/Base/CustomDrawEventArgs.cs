// Stand-in for DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs (DevExpress is not served): an element being drawn by the program's code.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Base
{
  public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

  public class CustomDrawEventArgs : EventArgs
  {
    public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
    {
      Cache = cache;
      Bounds = bounds;
      Appearance = appearance;
    }

    public GraphicsCache Cache { get; private set; }

    public Graphics Graphics
    {
      get { return Cache.Graphics; }
    }

    public Rectangle Bounds { get; private set; }

    public AppearanceObject Appearance { get; private set; }

    public bool Handled { get; set; }
  }
}

// Stand-in for DevExpress.XtraEditors.LabelControl (DevExpress is not served): a WinForms label with the appearance font, auto-size mode and separator line.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
  public class LabelControl : Label
  {
    private readonly AppearanceObject appearance = new AppearanceObject();
    private LabelAutoSizeMode autoSizeMode;
    private LineLocation lineLocation;
    private bool lineVisible;

    public LabelControl()
    {
      AutoSize = true;
    }

    public AppearanceObject Appearance
    {
      get { return appearance; }
    }

    public override Font Font
    {
      get { return appearance.Options.UseFont && appearance.Font != null ? appearance.Font : base.Font; }
      set { base.Font = value; }
    }

    public LabelAutoSizeMode AutoSizeMode
    {
      get { return autoSizeMode; }
      set
      {
        autoSizeMode = value;
        AutoSize = value != LabelAutoSizeMode.None;
      }
    }

    public LineLocation LineLocation
    {
      get { return lineLocation; }
      set
      {
        lineLocation = value;
        Invalidate();
      }
    }

    public bool LineVisible
    {
      get { return lineVisible; }
      set
      {
        lineVisible = value;
        Invalidate();
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (!lineVisible)
        return;
      if (lineLocation == LineLocation.Bottom)
      {
        e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        return;
      }
      int left = TextRenderer.MeasureText(e.Graphics, Text, Font).Width + 4;
      if (left < Width)
        e.Graphics.DrawLine(SystemPens.ControlDark, left, Height / 2, Width, Height / 2);
    }
  }
}

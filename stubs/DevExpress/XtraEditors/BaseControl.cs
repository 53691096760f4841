// Stand-in for DevExpress.XtraEditors.BaseControl (DevExpress is not served): a WinForms control with a look-and-feel, painter and best size, whose accessibility object comes from its DevExpress accessible when one is set.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors
{
  public class BaseControl : Control
  {
    private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
    private BaseControlPainter painter;
    private BaseAccessible dxAccessible;
    private Font derivedFont;
    private Font derivedFontBase;

    public UserLookAndFeel LookAndFeel
    {
      get { return lookAndFeel; }
    }

    protected internal BaseControlPainter Painter
    {
      get { return painter ?? (painter = CreatePainter()); }
    }

    protected internal BaseAccessible DXAccessible
    {
      get { return dxAccessible ?? (dxAccessible = CreateAccessibleInstance()); }
    }

    public string ToolTip { get; set; }

    public virtual Size CalcBestSize()
    {
      return Size;
    }

    protected virtual BaseControlPainter CreatePainter()
    {
      return new BaseControlPainter();
    }

    protected virtual BaseAccessible CreateAccessibleInstance()
    {
      return new BaseAccessible();
    }

    protected virtual void OnLookAndFeelChanged(object sender, EventArgs e)
    {
      Invalidate();
    }

    protected override AccessibleObject CreateAccessibilityInstance()
    {
      return dxAccessible != null ? dxAccessible.Accessible : base.CreateAccessibilityInstance();
    }

    protected Font GetDerivedFont(FontStyle style)
    {
      if (derivedFont == null || derivedFontBase != Font || derivedFont.Style != style)
      {
        derivedFont?.Dispose();
        derivedFont = new Font(Font, style);
        derivedFontBase = Font;
      }
      return derivedFont;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && derivedFont != null)
        derivedFont.Dispose();
      base.Dispose(disposing);
    }

    protected virtual void DoDpiChange(int deviceDpiOld, int deviceDpiNew)
    {
    }
  }
}

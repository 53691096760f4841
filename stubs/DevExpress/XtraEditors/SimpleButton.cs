// Stand-in for DevExpress.XtraEditors.SimpleButton (DevExpress is not served): a push button painted with the system button renderer, with an image, dialog result and best size.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
  public partial class SimpleButton : BaseStyleControl, IButtonControl
  {
    private readonly ImageOptions imageOptions = new ImageOptions();
    private bool isDefault;
    private bool pressed;
    private bool hot;

    public SimpleButton()
    {
      SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.StandardDoubleClick, false);
      Size = new Size(75, 23);
      imageOptions.Changed += (s, e) => Invalidate();
    }

    public DialogResult DialogResult { get; set; }

    public ImageOptions ImageOptions
    {
      get { return imageOptions; }
    }

    protected internal new SimpleButtonViewInfo ViewInfo
    {
      get { return (SimpleButtonViewInfo)base.ViewInfo; }
    }

    public void NotifyDefault(bool value)
    {
      isDefault = value;
      Invalidate();
    }

    public void PerformClick()
    {
      if (CanSelect || Enabled)
        OnClick(EventArgs.Empty);
    }

    public override Size CalcBestSize()
    {
      Size text = string.IsNullOrEmpty(Text) ? Size.Empty : TextRenderer.MeasureText(Text, Font);
      if (ViewInfo.MaxTextWidth > 0 && text.Width > ViewInfo.MaxTextWidth)
        text = TextRenderer.MeasureText(Text, Font, new Size(ViewInfo.MaxTextWidth, int.MaxValue), TextFormatFlags.WordBreak);
      Image image = imageOptions.Image;
      int imageWidth = image == null ? 0 : image.Width + (text.Width > 0 ? 4 : 0);
      int imageHeight = image == null ? 0 : image.Height;
      return new Size(text.Width + imageWidth + 10, Math.Max(text.Height, imageHeight) + 6);
    }

    public virtual Size CalcBestSize(int maxWidth)
    {
      return CalcBestSize();
    }

    public override Size GetPreferredSize(Size proposedSize)
    {
      return CalcBestSize();
    }

    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
      return new SimpleButtonViewInfo(this);
    }

    protected override void OnClick(EventArgs e)
    {
      Form form = FindForm();
      if (form != null && DialogResult != DialogResult.None)
        form.DialogResult = DialogResult;
      base.OnClick(e);
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      Invalidate();
    }

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      Invalidate();
    }

    protected override void OnLostFocus(EventArgs e)
    {
      base.OnLostFocus(e);
      Invalidate();
    }

    protected override void OnEnabledChanged(EventArgs e)
    {
      base.OnEnabledChanged(e);
      Invalidate();
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);
      hot = true;
      Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      hot = false;
      Invalidate();
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (e.Button != MouseButtons.Left)
        return;
      pressed = true;
      Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      pressed = false;
      Invalidate();
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
      base.OnKeyUp(e);
      if (e.KeyCode == Keys.Space)
        PerformClick();
    }

    protected override bool IsInputKey(Keys keyData)
    {
      return keyData == Keys.Space || base.IsInputKey(keyData);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      PushButtonState state = !Enabled ? PushButtonState.Disabled
        : pressed ? PushButtonState.Pressed
        : hot ? PushButtonState.Hot
        : isDefault ? PushButtonState.Default
        : PushButtonState.Normal;
      ButtonRenderer.DrawButton(e.Graphics, ClientRectangle, Focused && ShowFocusCues, state);
      Rectangle content = Rectangle.Inflate(ClientRectangle, -4, -3);
      Image image = imageOptions.Image;
      if (image != null)
      {
        int textWidth = string.IsNullOrEmpty(Text) ? 0 : TextRenderer.MeasureText(Text, Font).Width + 4;
        int x = content.Left + Math.Max(0, (content.Width - image.Width - textWidth) / 2);
        e.Graphics.DrawImage(image, new Rectangle(x, content.Top + (content.Height - image.Height) / 2, image.Width, image.Height));
        content = Rectangle.FromLTRB(x + image.Width + 4, content.Top, content.Right, content.Bottom);
        if (string.IsNullOrEmpty(Text))
          return;
        TextRenderer.DrawText(e.Graphics, Text, Font, content, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        return;
      }
      TextRenderer.DrawText(e.Graphics, Text, Font, content, Enabled ? ForeColor : SystemColors.GrayText,
        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | (ShowKeyboardCues ? 0 : TextFormatFlags.HidePrefix));
    }
  }
}

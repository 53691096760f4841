// Stand-in for DevExpress.XtraEditors.LabelControl (DevExpress is not served): a label painting its text, image and separator line with its appearance, sizing itself by its auto-size mode.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
  public class LabelControl : BaseStyleControl
  {
    private readonly ImageOptions imageOptions = new ImageOptions();
    private LabelAutoSizeMode autoSizeMode;
    private LineLocation lineLocation;
    private LabelLineOrientation lineOrientation;
    private bool lineVisible;
    private ImageAlignToText imageAlignToText;
    private int indentBetweenImageAndText = 6;
    private bool adjusting;

    public LabelControl()
    {
      SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.Selectable, false);
      TabStop = false;
      AutoSize = true;
      imageOptions.Changed += (s, e) => AdjustSize();
    }

    public ImageOptions ImageOptions
    {
      get { return imageOptions; }
    }

    protected internal new LabelControlViewInfo ViewInfo
    {
      get { return (LabelControlViewInfo)base.ViewInfo; }
    }

    public override Font Font
    {
      get { return Appearance.Options.UseFont && Appearance.Font != null ? Appearance.Font : base.Font; }
      set { base.Font = value; }
    }

    public bool AutoEllipsis { get; set; }

    public bool AllowHtmlString { get; set; }

    public event HyperlinkClickEventHandler HyperlinkClick;

    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      System.Text.RegularExpressions.Match link = System.Text.RegularExpressions.Regex.Match(Text ?? string.Empty, "<href=([^>]*)>(.*?)</href>");
      if (AllowHtmlString && link.Success && HyperlinkClick != null)
        HyperlinkClick(this, new HyperlinkClickEventArgs { Link = link.Groups[1].Value, Text = link.Groups[2].Value, MouseArgs = e as MouseEventArgs ?? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
    }

    public DashStyle LineStyle { get; set; }

    public LabelAutoSizeMode AutoSizeMode
    {
      get { return autoSizeMode; }
      set
      {
        autoSizeMode = value;
        AutoSize = value != LabelAutoSizeMode.None;
        AdjustSize();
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

    public LabelLineOrientation LineOrientation
    {
      get { return lineOrientation; }
      set
      {
        lineOrientation = value;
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

    public ImageAlignToText ImageAlignToText
    {
      get { return imageAlignToText; }
      set
      {
        imageAlignToText = value;
        AdjustSize();
      }
    }

    public int IndentBetweenImageAndText
    {
      get { return indentBetweenImageAndText; }
      set
      {
        indentBetweenImageAndText = value;
        AdjustSize();
      }
    }

    private Image Image
    {
      get { return imageOptions.Image ?? Appearance.GetImage(); }
    }

    private Font PaintFont
    {
      get
      {
        return Appearance.FontStyleDelta == FontStyle.Regular ? Font : GetDerivedFont(Font.Style | Appearance.FontStyleDelta);
      }
    }


    private bool ShowsText
    {
      get { return imageAlignToText != ImageAlignToText.None || Image == null; }
    }

    private int ImageSpace
    {
      get
      {
        Image image = Image;
        if (image == null)
          return 0;
        return ShowsText && !string.IsNullOrEmpty(Text) ? image.Width + indentBetweenImageAndText : image.Width;
      }
    }

    private TextFormatFlags TextFlags
    {
      get
      {
        TextFormatFlags flags = TextFormatFlags.NoPrefix;
        if (autoSizeMode == LabelAutoSizeMode.Vertical)
          flags |= TextFormatFlags.WordBreak;
        else
          flags |= TextFormatFlags.SingleLine;
        if (AutoEllipsis || Appearance.TextOptions.Trimming == Trimming.EllipsisCharacter)
          flags |= TextFormatFlags.EndEllipsis;
        if (Appearance.TextOptions.HAlignment == HorzAlignment.Center)
          flags |= TextFormatFlags.HorizontalCenter;
        else if (Appearance.TextOptions.HAlignment == HorzAlignment.Far)
          flags |= TextFormatFlags.Right;
        if (Appearance.TextOptions.VAlignment == VertAlignment.Center || (Appearance.TextOptions.VAlignment == VertAlignment.Default && autoSizeMode != LabelAutoSizeMode.Vertical))
          flags |= TextFormatFlags.VerticalCenter;
        else if (Appearance.TextOptions.VAlignment == VertAlignment.Bottom)
          flags |= TextFormatFlags.Bottom;
        return flags;
      }
    }

    public override Size GetPreferredSize(Size proposedSize)
    {
      Image image = Image;
      int imageHeight = image == null ? 0 : image.Height;
      Size text = Size.Empty;
      if (autoSizeMode == LabelAutoSizeMode.Vertical)
      {
        int width = proposedSize.Width > 1 && proposedSize.Width < int.MaxValue ? proposedSize.Width : Width;
        if (ShowsText && !string.IsNullOrEmpty(Text))
          text = TextRenderer.MeasureText(Text, PaintFont, new Size(Math.Max(1, width - Padding.Horizontal - ImageSpace), int.MaxValue), TextFlags);
        else
          text = new Size(0, PaintFont.Height);
        return new Size(width, Math.Max(text.Height, imageHeight) + Padding.Vertical);
      }
      if (ShowsText)
        text = TextRenderer.MeasureText(string.IsNullOrEmpty(Text) ? " " : Text, PaintFont, Size.Empty, TextFlags);
      if (string.IsNullOrEmpty(Text))
        text.Width = 0;
      return new Size(text.Width + ImageSpace + Padding.Horizontal, Math.Max(text.Height, imageHeight) + Padding.Vertical);
    }

    public override Size CalcBestSize()
    {
      return GetPreferredSize(Size.Empty);
    }

    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
      return new LabelControlViewInfo(this);
    }

    protected override BaseControlPainter CreatePainter()
    {
      return new LabelControlPainter();
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      AdjustSize();
    }

    protected override void OnFontChanged(EventArgs e)
    {
      base.OnFontChanged(e);
      AdjustSize();
    }

    protected override void OnPaddingChanged(EventArgs e)
    {
      base.OnPaddingChanged(e);
      AdjustSize();
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      if (autoSizeMode == LabelAutoSizeMode.Vertical)
        AdjustSize();
    }

    private void AdjustSize()
    {
      if (!AutoSize || adjusting)
        return;
      adjusting = true;
      try
      {
        if (autoSizeMode == LabelAutoSizeMode.Vertical)
        {
          if (Dock != DockStyle.Fill)
            Height = GetPreferredSize(new Size(Width, 0)).Height;
        }
        else if (Dock == DockStyle.None)
          Size = GetPreferredSize(Size.Empty);
      }
      finally
      {
        adjusting = false;
      }
      Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Color back = Appearance.BackColor;
      if (!back.IsEmpty && back.A > 0)
      {
        using (SolidBrush brush = new SolidBrush(back))
          e.Graphics.FillRectangle(brush, ClientRectangle);
      }
      Rectangle content = new Rectangle(Padding.Left, Padding.Top, Math.Max(0, Width - Padding.Horizontal), Math.Max(0, Height - Padding.Vertical));
      Rectangle textBounds = content;
      Image image = Image;
      if (image != null)
      {
        bool right = imageAlignToText == ImageAlignToText.RightTop || imageAlignToText == ImageAlignToText.RightCenter || imageAlignToText == ImageAlignToText.RightBottom;
        bool top = imageAlignToText == ImageAlignToText.LeftTop || imageAlignToText == ImageAlignToText.RightTop;
        int y = top ? content.Top : content.Top + (content.Height - image.Height) / 2;
        int x = right ? content.Right - image.Width : content.Left;
        e.Graphics.DrawImage(image, new Rectangle(x, y, image.Width, image.Height));
        textBounds.Width -= ImageSpace;
        if (!right)
          textBounds.X += ImageSpace;
      }
      Color fore = Appearance.ForeColor.IsEmpty ? ForeColor : Appearance.ForeColor;
      if (!Enabled)
        fore = SystemColors.GrayText;
      if (ShowsText && !string.IsNullOrEmpty(Text))
        TextRenderer.DrawText(e.Graphics, Text, PaintFont, textBounds, fore, TextFlags);
      if (lineVisible)
        DrawLine(e.Graphics, textBounds);
      LabelControlPainter labelPainter = Painter as LabelControlPainter;
      if (labelPainter != null)
      {
        ViewInfo.PaintAppearance.ForeColor = fore;
        using (GraphicsCache cache = new GraphicsCache(e.Graphics))
          labelPainter.Draw(new ControlGraphicsInfoArgs(ViewInfo, cache, ClientRectangle));
      }
    }

    private void DrawLine(Graphics graphics, Rectangle textBounds)
    {
      using (Pen pen = new Pen(SystemColors.ControlDark) { DashStyle = LineStyle })
      {
        if (lineOrientation == LabelLineOrientation.Vertical)
        {
          graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
          return;
        }
        if (lineLocation == LineLocation.Bottom)
        {
          graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
          return;
        }
        if (lineLocation == LineLocation.Top)
        {
          graphics.DrawLine(pen, 0, 0, Width, 0);
          return;
        }
        int left = string.IsNullOrEmpty(Text) ? 0 : textBounds.Left + TextRenderer.MeasureText(graphics, Text, PaintFont).Width + 4;
        if (left < Width)
          graphics.DrawLine(pen, left, Height / 2, Width, Height / 2);
      }
    }
  }
}

// Stand-in for DevExpress.XtraEditors.HyperLinkEdit (DevExpress is not served): shows its Properties' caption (else its text) as a link and opens its text when clicked.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class HyperLinkEdit : BaseControl
  {
    private readonly RepositoryItemHyperLinkEdit properties;

    public HyperLinkEdit()
    {
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
      Cursor = Cursors.Hand;
      properties = RepositoryItem.Create(this, EditorTypeName, () => new RepositoryItemHyperLinkEdit());
      properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
    }

    public virtual string EditorTypeName
    {
      get { return "HyperLinkEdit"; }
    }

    public RepositoryItemHyperLinkEdit Properties
    {
      get { return properties; }
    }

    public BorderStyles BorderStyle
    {
      get { return properties.BorderStyle; }
      set { properties.BorderStyle = value; }
    }

    private string DisplayText
    {
      get { return string.IsNullOrEmpty(properties.Caption) ? Text : properties.Caption; }
    }

    public override Size CalcBestSize()
    {
      Size text = TextRenderer.MeasureText(string.IsNullOrEmpty(DisplayText) ? " " : DisplayText, LinkFont);
      return new Size(text.Width + Padding.Horizontal + 2, text.Height + Padding.Vertical + 2);
    }

    public override Size GetPreferredSize(Size proposedSize)
    {
      return CalcBestSize();
    }

    private void ShowLink()
    {
      if (string.IsNullOrEmpty(Text))
        return;
      try
      {
        Process.Start(Text);
      }
      catch (Exception)
      {
      }
    }

    private Font LinkFont
    {
      get
      {
        return GetDerivedFont(Font.Style | FontStyle.Underline);
      }
    }


    protected virtual void OnPropertiesChanged()
    {
      Invalidate();
    }

    protected virtual void DoDpiChangeAfterParent()
    {
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      OnPropertiesChanged();
    }

    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      ShowLink();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Color color = Enabled ? Color.FromArgb(0, 102, 204) : SystemColors.GrayText;
      TextRenderer.DrawText(e.Graphics, DisplayText, LinkFont, new Rectangle(Padding.Left + 1, Padding.Top + 1, Width - Padding.Horizontal - 2, Height - Padding.Vertical - 2), color,
        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
    }
  }
}

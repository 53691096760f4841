using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using Devart.Shell.UI.Forms;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  /// Displays a separator line.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.LabelControl" />
  public class DSeparator
    : DLabelControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DSeparator"/> class.
    /// </summary>
    /// <param name="orientation">A separator line orientation.</param>
    public DSeparator(LabelLineOrientation orientation = LabelLineOrientation.Horizontal)
    {
      this.AutoSizeMode = LabelAutoSizeMode.None;
      this.Dock = DockStyle.Fill;
      this.LineVisible = true;
      this.LineOrientation = orientation;

      if (orientation == LabelLineOrientation.Horizontal)
      {
        this.Height = 5;
        this.Margin = new Padding(this.Margin.Left, 0, this.Margin.Right, this.Margin.Bottom);
      }
      else
      {
        this.Width = 5;
        this.Margin = new Padding(2, this.Margin.Top, 2, this.Margin.Bottom);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DSeparator"/> class.
    /// </summary>
    /// <param name="text">Separator text</param>
    /// <param name="textAlignment">Text alignment</param>
    public DSeparator(string text, HorzAlignment textAlignment = HorzAlignment.Default)
    {
      this.LineVisible = true;
      this.LineOrientation = LabelLineOrientation.Horizontal;
      this.AutoSizeMode = LabelAutoSizeMode.Vertical;
      this.Margin = Paddings.DefaultMargin;
      this.Appearance.TextOptions.HAlignment = textAlignment;
      this.Appearance.FontStyleDelta = FontStyle.Bold;
      this.Text = text;
    }
  }
}

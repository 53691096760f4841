using System.Windows.Forms;

namespace Devart.Shell.UI.Forms;

/// <summary>
/// Contains static methods and constants for work of the <see cref="Control.Margin"/>, <see cref="Control.Padding"/>.
/// </summary>
public static class Paddings
{
    /// <summary>
    /// Default margin.
    /// </summary>
    public static readonly Padding DefaultMargin = new Padding(DefaultMarginIndent);

    /// <summary>
    /// Default padding.
    /// </summary>
    public static readonly Padding DefaultPadding = new Padding(DefaultPaddingIndent);

    /// <summary>
    /// The default margin indent.
    /// </summary>
    public const int DefaultMarginIndent = 4;

    /// <summary>
    /// The default padding indent.
    /// </summary>
    public const int DefaultPaddingIndent = 4;

  /// <summary>
/// Indents the <paramref name="control"/> in a given <paramref name="direction"/> relative to the parent control.
  /// </summary>
  /// <param name="control">The control object to indent.</param>
  /// <param name="direction">The direction in which to indent the control.</param>
  /// <param name="multiplier">The multiplier to apply to the indentation.</param>
  /// <returns>The indented control object.</returns>
  public static Control Indent(this Control control, AnchorStyles direction, int multiplier = 1)
    {
        if ((direction & AnchorStyles.Left) == AnchorStyles.Left)
        {
            control.Margin = new Padding(
                control.Margin.Left + 2 * DefaultMarginIndent * multiplier,
                control.Margin.Top,
                control.Margin.Right,
                control.Margin.Bottom);
        }

        if ((direction & AnchorStyles.Right) == AnchorStyles.Right)
        {
            control.Margin = new Padding(
                control.Margin.Left,
                control.Margin.Top,
                control.Margin.Right + 2 * DefaultMarginIndent * multiplier,
                control.Margin.Bottom);
        }

        if ((direction & AnchorStyles.Top) == AnchorStyles.Top)
        {
            control.Margin = new Padding(
                control.Margin.Left,
                control.Margin.Top + 2 * DefaultMarginIndent * multiplier,
                control.Margin.Right,
                control.Margin.Bottom);
        }

        if ((direction & AnchorStyles.Bottom) == AnchorStyles.Bottom)
        {
            control.Margin = new Padding(
                control.Margin.Left,
                control.Margin.Top,
                control.Margin.Right,
                control.Margin.Bottom + 2 * DefaultMarginIndent * multiplier);
        }

        return control;
    }

    public static Control Indent(this Control control, int top = 0, int left = 0)
    {
        return control.Indent(AnchorStyles.Top, top).Indent(AnchorStyles.Left, left);
    }

    /// <summary>
    /// Removes indentations in the specified direction relative to the parent control.
    /// </summary>
    /// <param name="control">The control to adjust indentations for.</param>
    /// <param name="direction">The direction in which to remove indentations. Specify one or more <see cref="AnchorStyles"/> values.</param>
    /// <returns>The control object with adjusted indentations.</returns>
    public static Control Stick(this Control control, AnchorStyles direction)
    {
        if ((direction & AnchorStyles.Left) == AnchorStyles.Left)
        {
            control.Margin = new Padding(
                0,
                control.Margin.Top,
                control.Margin.Right,
                control.Margin.Bottom);
        }

        if ((direction & AnchorStyles.Right) == AnchorStyles.Right)
        {
            control.Margin = new Padding(
                control.Margin.Left,
                control.Margin.Top,
                0,
                control.Margin.Bottom);
        }

        if ((direction & AnchorStyles.Top) == AnchorStyles.Top)
        {
            control.Margin = new Padding(
                control.Margin.Left,
                0,
                control.Margin.Right,
                control.Margin.Bottom);
        }

        if ((direction & AnchorStyles.Bottom) == AnchorStyles.Bottom)
        {
            control.Margin = new Padding(
                control.Margin.Left,
                control.Margin.Top,
                control.Margin.Right,
                0);
        }

        return control;
    }
}

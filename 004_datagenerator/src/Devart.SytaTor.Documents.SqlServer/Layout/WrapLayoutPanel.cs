using System;
using System.Windows;
using System.Windows.Controls;

namespace Layout
{
    /// <summary>
    /// Wrap panel that arranges its children in two columns.
    /// </summary>
    internal class WrapLayoutPanel : WrapPanel
    {
        /// <summary>
        /// Arranges the content of a System.Windows.Controls.WrapPanel element.
        /// </summary>
        /// <param name="finalSize">The System.Windows.Size that this element should use to arrange its child elements.</param>
        /// <returns>The System.Windows.Size that represents the arranged size of this System.Windows.Controls.WrapPanel element and its descendants.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var secondColumnLeft = finalSize.Width * 0.4;
            var firstColumnWidth = 0d;
            var secondColumnWidth = 0d;

            var children = InternalChildren;

            for (var index = 0; index < children.Count; index++)
            {
                if (index % 2 == 0)
                {
                    secondColumnLeft = Math.Max(children[index].DesiredSize.Width, secondColumnLeft);
                    firstColumnWidth = Math.Max(children[index].DesiredSize.Width, firstColumnWidth);
                }
                else
                {
                    secondColumnWidth = Math.Max(children[index].DesiredSize.Width, secondColumnWidth);
                }
            }

            var top = 0d;

            for (var index = 0; index < children.Count; index += 2)
            {
                var first = children[index];
                UIElement second = null;
                if (index + 1 < children.Count)
                {
                    second = children[index + 1];
                }

                var rect = new Rect(0, top, firstColumnWidth, first.DesiredSize.Height);
                first.Arrange(rect);
                if (second != null)
                {
                    rect = new Rect(secondColumnLeft, top, secondColumnWidth, second.DesiredSize.Height);
                    second.Arrange(rect);
                }

                if (second != null)
                {
                    top += Math.Max(first.DesiredSize.Height, second.DesiredSize.Height);
                }
            }

            return finalSize;
        }
    }
}

/*
 * Toggles a breakpoint on a single click in the glyph margin. Left-button-down stores an anchor
 * point. Mouse-up checks that the pointer stayed within drag distance of it, finds the clicked
 * line, and then either removes that line's leftmost breakpoint or adds one at the editor's valid
 * span for the row. The anchor is cleared on every mouse-up and on mouse leave.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Devart.SytaTor.Debugger;
using Devart.SytaTor.Integration.SSMS2018.Text.Classification;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Debugger;
using DrawingPoint = System.Drawing.Point;
using Microsoft.VisualStudio.Text.Editor;

namespace Devart.SytaTor.Integration.SSMS2018.Text.Editor
{
  public class DebuggerGlyphMouseProcessor: MouseProcessorBase
  {
    private readonly IWpfTextView view;
    private readonly IBreakpointManager breakpointManager;

    private Point? anchorPoint;
    
    public DebuggerGlyphMouseProcessor(IWpfTextView view)
    {
      this.view = view;
      this.breakpointManager = ServiceManager.GetService<IBreakpointManager>();
    }
    
    public override void PostprocessMouseLeftButtonDown(MouseButtonEventArgs e)
    {
      anchorPoint = PointToViewport(e.GetPosition(view.VisualElement));
    }

    public override void PostprocessMouseUp(MouseButtonEventArgs e)
    {
      if (view.TextBuffer.Properties.TryGetProperty(typeof(AddInDocument), out AddInDocument document))
      {
        if (anchorPoint != null && e.ClickCount == 1)
        {
          Point currentPosition = PointToViewport(e.GetPosition(view.VisualElement));

          // Movement under the system drag distance on both axes counts as a click; larger moves,
          // such as selection drags, do nothing.
          if (Math.Abs(anchorPoint.Value.X - currentPosition.X) < SystemParameters.MinimumHorizontalDragDistance)
          {
            if (Math.Abs(anchorPoint.Value.Y - currentPosition.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
              var line = view.TextViewLines.GetTextViewLineContainingYCoordinate(currentPosition.Y);

              if (line != null)
              {
                int row = view.TextBuffer.CurrentSnapshot.GetLineNumberFromPosition(line.Start.Position);

                IBreakpoint[] breakpoints = breakpointManager.GetBreakpoints(document.Moniker, row).ToArray();

                if (breakpoints.Length > 0)
                {
                  // Sorting by span X, the start column, makes a click remove the leftmost
                  // breakpoint on the row.
                  Array.Sort(breakpoints, (val1, val2) =>
                  {
                    int value1 = val1.GetSpan().X,
                        value2 = val2.GetSpan().X;

                    return value1.CompareTo(value2);
                  });

                  breakpointManager.RemoveBreakpoint(breakpoints[0]);
                  e.Handled = true;
                }
                else
                {
                  IIocContainer container = ServiceManager.GetContainer(document.Provider);

                  // The valid span is searched from column 0 of the row; the result is null if the
                  // editor is not an ICodeEditor or finds no span.
                  System.Drawing.Rectangle? location = (document.ActiveTextEditor as ICodeEditor)?.GetValidBreakpointSpan(container, new DrawingPoint(0, row), true)?.ToRect();

                  if (location != null)
                  {
                    // The check uses the span's own start so that no second breakpoint is added
                    // where one already begins.
                    if (breakpointManager.GetBreakpoints(document.Moniker, location.Value.Location).Count == 0)
                    {
                      breakpointManager.AddBreakpoint(document, location.Value);
                      e.Handled = true;
                    }
                  }
                }
              }
            }
          }
        }
      }
      
      anchorPoint = null;
    }

    public override void PreprocessMouseLeave(MouseEventArgs e)
    {
      anchorPoint = null;
    }

    /// <summary>
    /// Adds the viewport offsets to a point relative to the visual element, giving text view
    /// coordinates: with ViewportTop 300, a click at y 20 becomes 320, which is what line lookup by
    /// y expects.
    /// </summary>
    private Point PointToViewport(Point position)
    {
      return new Point(position.X + view.ViewportLeft, position.Y + view.ViewportTop);
    }
  }
}

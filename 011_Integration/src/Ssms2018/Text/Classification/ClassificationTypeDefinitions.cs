/*
 * Declares the named editor formats used for debugger highlighting: one classification format that
 * paints breakpoint text white, and marker formats that give breakpoints, disabled breakpoints,
 * the top stack frame and the current stack frame their colours. Each type is identified by its
 * Name constant, which is the key other code uses to look the format up.
 */
using System.Windows.Media;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;

namespace Devart.SytaTor.Integration.SSMS2018.Text.Classification
{
  [Name(Name)]
  [ClassificationType(ClassificationTypeNames = Name)]
  [Order(After = "High Priority")]
  [UserVisible(true)]
  public class BreakpointClassificationFormatDefinition: ClassificationFormatDefinition
  {
    public const string Name = "breakpoint-foreground";

    public BreakpointClassificationFormatDefinition()
    {
      this.DisplayName = "Breakpoint";
      this.ForegroundColor = Colors.White;
    }
  }

  [Name(Name)]
  [UserVisible(true)]
  public class BreakpointMarkerFormatDefinition: MarkerFormatDefinition
  {
    public const string Name = "MarkerFormatDefinition/Breakpoint";

    public BreakpointMarkerFormatDefinition()
    {
      this.BackgroundColor = Colors.Maroon;
      this.DisplayName = "Breakpoint";
      // Stack frame markers use z-order 5 against 4 for breakpoints, so a frame highlight drawn on
      // a breakpoint line sits above the breakpoint marker.
      this.ZOrder = 4;
    }
  }

  [Name(Name)]
  [UserVisible(true)]
  public class DisabledBreakpointMarkerFormatDefinition: MarkerFormatDefinition
  {
    public const string Name = "MarkerFormatDefinition/DisabledBreakpoint";

    public DisabledBreakpointMarkerFormatDefinition()
    {
      // Only a foreground colour is set here, so this marker lacks the maroon fill that an enabled
      // breakpoint gets.
      this.ForegroundColor = Colors.Maroon;
      this.DisplayName = "Breakpoint";
      this.ZOrder = 4;
    }
  }

  [Name(Name)]
  [UserVisible(true)]
  public class TopStackFrameMarkerFormatDefinition: MarkerFormatDefinition
  {
    public const string Name = "MarkerFormatDefinition/TopStackFrame";

    public TopStackFrameMarkerFormatDefinition()
    {
      this.BackgroundColor = Colors.Yellow;
      this.DisplayName = "Top Stack Frame";
      this.ZOrder = 5;
    }
  }

  [Name(Name)]
  [UserVisible(true)]
  public class CurrentStackFrameMarkerFormatDefinition: MarkerFormatDefinition
  {
    public const string Name = "MarkerFormatDefinition/CurrentStackFrame";
    public CurrentStackFrameMarkerFormatDefinition()
    {
      this.BackgroundColor = Colors.LightGreen;
      this.DisplayName = "Current Stack Frame";
      this.ZOrder = 5;
    }
  }
}

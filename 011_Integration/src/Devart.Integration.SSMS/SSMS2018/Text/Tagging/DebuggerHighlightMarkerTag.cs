/*
 * Turns a TextMarkerType into a text marker tag by mapping it to one of four marker format names,
 * which decide how debugger positions and breakpoints are drawn.
 */
using Devart.Shell;
using Microsoft.VisualStudio.Text.Tagging;

namespace Devart.SytaTor.Integration.SSMS2018.Text.Tagging
{
    public class DebuggerHighlightMarkerTag
        : TextMarkerTag
    {

        public DebuggerHighlightMarkerTag(TextMarkerType type)
            : base(MarkerTypeToEditFormat(type))
        {
        }

        /// <summary>
        /// Several types share one format. DataTip draws like TopStackFrame, ImportedBlame like
        /// CurrentStackFrame, the listed breakpoint types like Breakpoint, and
        /// StaticBreakpointDarkText like DisabledBreakpoint. Any type not listed throws
        /// NotImplementedException, so a new type needs a case here before it is used.
        /// </summary>
        private static string MarkerTypeToEditFormat(TextMarkerType type)
        {
            switch (type)
            {
                case TextMarkerType.DataTip:
                case TextMarkerType.TopStackFrame:
                    return "MarkerFormatDefinition/TopStackFrame";

                case TextMarkerType.ImportedBlame:
                case TextMarkerType.CurrentStackFrame:
                    return "MarkerFormatDefinition/CurrentStackFrame";

                case TextMarkerType.BreakpointDarkText:
                case TextMarkerType.ActiveBreakpointDarkText:
                case TextMarkerType.Breakpoint:
                case TextMarkerType.WarningBreakpoint:
                case TextMarkerType.ErrorBreakpoint:
                    return "MarkerFormatDefinition/Breakpoint";

                case TextMarkerType.StaticBreakpointDarkText:
                case TextMarkerType.DisabledBreakpoint:
                    return "MarkerFormatDefinition/DisabledBreakpoint";

                default:
                    throw new System.NotImplementedException();
            }
        }

    }
}

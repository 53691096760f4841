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

        private static string MarkerTypeToEditFormat(TextMarkerType type)
        {
            switch (type)
            {
                case TextMarkerType.DataTip:
                    return "MarkerFormatDefinition/TopStackFrame";

                case TextMarkerType.ImportedBlame:
                    return "MarkerFormatDefinition/CurrentStackFrame";

                case TextMarkerType.BreakpointDarkText:
                case TextMarkerType.ActiveBreakpointDarkText:
                    return "MarkerFormatDefinition/Breakpoint";

                case TextMarkerType.StaticBreakpointDarkText:
                    return "MarkerFormatDefinition/DisabledBreakpoint";

                default:
                    throw new System.NotImplementedException();
            }
        }

    }
}

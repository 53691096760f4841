/*
 * Checks a breakpoint span in a code editor and may adjust the span, which is passed by ref.
 */
namespace Devart.Shell.Debugger
{
    public interface IBreakpointSourceHelper
    {
        bool ValidateBreakpoint(ICodeEditor codeEditor, ref TextSpan span);
    }
}

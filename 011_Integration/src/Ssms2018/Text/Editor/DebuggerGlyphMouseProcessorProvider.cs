/*
 * Gives each glyph margin of a sql view a DebuggerGlyphMouseProcessor tied to that host's text
 * view, so single clicks in the margin add or remove breakpoints on the clicked line.
 */
using System.Drawing.Drawing2D;
using System.Windows.Controls;
using Devart.SytaTor.Integration.SSMS2018.Text.Classification;
using Devart.Shell;
using Devart.Shell.Debugger;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

namespace Devart.SytaTor.Integration.SSMS2018.Text.Editor
{
  [Name("DebuggerGlyph")]
  [ContentType("sql")]
  [TagType(typeof(DebuggerGlyphTag))]
  [Order(After = "VsTextMarker")]
  public class DebuggerGlyphMouseProcessorProvider: IGlyphMouseProcessorProvider
  {
    public IMouseProcessor GetAssociatedMouseProcessor(IWpfTextViewHost wpfTextViewHost, IWpfTextViewMargin margin)
    {
      return new DebuggerGlyphMouseProcessor(wpfTextViewHost.TextView);
    }
  }
}

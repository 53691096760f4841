/*
 * Hands the glyph margin of sql views a new DebuggerGlyphFactory on each request, ordered after
 * the VsTextMarker glyph provider.
 */
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

namespace Devart.SytaTor.Integration.SSMS2018.Text.Editor
{
  [Name("DebuggerGlyph")]
  [Order(After = "VsTextMarker")]
  [ContentType("sql")]
  [TagType(typeof(DebuggerGlyphTag))]
  public class DebuggerGlyphFactoryProvider: IGlyphFactoryProvider
  {
    public IGlyphFactory GetGlyphFactory(IWpfTextView view, IWpfTextViewMargin margin)
    {
      return new DebuggerGlyphFactory();
    }
  }
}

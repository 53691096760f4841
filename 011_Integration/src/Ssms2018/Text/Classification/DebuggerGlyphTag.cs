/*
 * Glyph tag that carries the marker kind deciding which image the debugger glyph margin draws.
 */
using Devart.Shell;
using Microsoft.VisualStudio.Text.Editor;

namespace Devart.SytaTor.Integration.SSMS2018.Text.Editor
{
  public class DebuggerGlyphTag: IGlyphTag
  {
    public readonly TextMarkerType Type;

    public DebuggerGlyphTag(TextMarkerType type)
    {
      Type = type;
    }
  }
}

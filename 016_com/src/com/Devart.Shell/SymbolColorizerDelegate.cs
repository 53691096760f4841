/*
 * Callback given a line index and a character index; it may set the marker type, which is passed
 * by ref.
 */
namespace Devart.Shell
{
    public delegate void SymbolColorizerDelegate(int lineIndex, int charIndex, ref TextMarkerType markerType);
}

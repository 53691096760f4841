using System.Drawing;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class ScriptLocation
  {
    public ScriptLocation(string moniker, Rectangle span)
    {
      Moniker = moniker;
      Span = span;
    }

    public string Moniker { get; private set; }

    public Rectangle Span { get; private set; }
  }
}

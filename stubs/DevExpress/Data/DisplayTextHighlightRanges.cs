// Stand-in for DevExpress.Data.DisplayTextHighlightRanges (DevExpress is not served): the matched parts of a display text.
using System.Collections.Generic;

namespace DevExpress.Data
{
  public class DisplayTextHighlightRanges
  {
    public DisplayTextHighlightRanges(IList<DisplayTextHighlightRange> ranges)
    {
      Ranges = ranges;
    }

    public IList<DisplayTextHighlightRange> Ranges { get; private set; }
  }
}

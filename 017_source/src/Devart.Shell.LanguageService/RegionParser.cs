using System;
using System.Collections.Generic;
using System.Drawing;
using QWhale.Common;
using QWhale.Syntax;

namespace Devart.Shell.LanguageService
{
  public class RegionParser : SyntaxParser
  {
    private const string RegionStart = "--region";
    private const string RegionEnd = "--endregion";

    public override int Outline(IList<IRange> ranges)
    {
      var starts = new Stack<Point>();
      for (int i = 0; Strings != null && i < Strings.Count; i++)
      {
        string line = Strings[i];
        string text = line.TrimStart();
        if (text.StartsWith(RegionEnd, StringComparison.OrdinalIgnoreCase))
        {
          if (starts.Count > 0)
            ranges.Add(new Range(starts.Pop(), new Point(line.Length, i)));
        }
        else if (text.StartsWith(RegionStart, StringComparison.OrdinalIgnoreCase))
          starts.Push(new Point(line.Length - text.Length, i));
      }
      return ranges.Count;
    }
  }
}

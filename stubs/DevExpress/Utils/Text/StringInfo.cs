// Stand-in for DevExpress.Utils.Text.StringInfo (DevExpress is not served): the laid-out blocks of a label's formatted text.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils.Text.Internal;

namespace DevExpress.Utils.Text
{
  public class StringInfo
  {
    private readonly List<StringBlock> blocks = new List<StringBlock>();
    private readonly List<Rectangle> blocksBounds = new List<Rectangle>();

    public List<StringBlock> Blocks
    {
      get { return blocks; }
    }

    public List<Rectangle> BlocksBounds
    {
      get { return blocksBounds; }
    }
  }
}

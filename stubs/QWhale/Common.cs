// Stand-in for QWhale.Common (the QWhale editor's shared contracts, not served): the update and range contracts the 017 extensions call.
using System.Drawing;

namespace QWhale.Common
{
  public interface IUpdate
  {
    int BeginUpdate();

    int EndUpdate();
  }

  public interface IRange
  {
    Point StartPoint { get; set; }

    Point EndPoint { get; set; }
  }

  public class Range : IRange
  {
    public Range(Point startPoint, Point endPoint)
    {
      StartPoint = startPoint;
      EndPoint = endPoint;
    }

    public Point StartPoint { get; set; }

    public Point EndPoint { get; set; }
  }
}

// Stand-in for the text range of a QWhale syntax node (the QWhale editor is not served): its first and last points, X the column and Y the line.
using System.Drawing;

namespace QWhale.Syntax
{
	public class SyntaxRange
	{
		public SyntaxRange(Point startPoint, Point endPoint)
		{
			StartPoint = startPoint;
			EndPoint = endPoint;
		}

		public Point StartPoint { get; }

		public Point EndPoint { get; }
	}
}

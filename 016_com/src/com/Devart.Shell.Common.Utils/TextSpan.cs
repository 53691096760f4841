using System.Drawing;

namespace Devart.Shell.Common.Utils
{
	public struct TextSpan
	{
		public TextSpan(Point start, Point end)
		{
			this.Start = start;
			this.End = end;
		}

		public TextSpan(int startX, int startY, int endX, int endY)
			: this(new Point(startX, startY), new Point(endX, endY))
		{
		}

		public Point Start { get; private set; }

		public Point End { get; private set; }

		public int Top
		{
			get { return Start.Y; }
		}

		public Rectangle ToRect()
		{
			return Rectangle.FromLTRB(Start.X, Start.Y, End.X, End.Y);
		}
	}
}

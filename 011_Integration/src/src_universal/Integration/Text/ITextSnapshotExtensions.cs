/*
 * Maps rectangles of line numbers and columns onto snapshot spans, and clamps line numbers to the
 * last line.
 */
using Microsoft.VisualStudio.Text;
using System.Drawing;

namespace Devart.SytaTor.Integration.Text
{
	public static class ITextSnapshotExtensions
	{
        public static SnapshotSpan GetSnapshotSpan(this ITextSnapshot snapshot, Rectangle rect)
        {
            if (snapshot.LineCount <= rect.Top)
            {
                return new SnapshotSpan(snapshot, snapshot.Length, 0);
            }

            // Top and Bottom are line numbers, X and Right are character offsets, and X is added
            // to the line start without clamping. With lines "abc\r\n" and "defg", the values X 1,
            // Y 0, Width 2 and Height 1 give start 1 and end 5 + 3 = 8.
            var firstLine = snapshot.GetLineFromLineNumber(rect.Top);
            var start = firstLine.Start.Position + rect.X;

            if (firstLine.Start.Position + rect.X >= snapshot.Length)
            {
                return new SnapshotSpan(snapshot, snapshot.Length, 0);
            }

            if (snapshot.LineCount <= rect.Bottom)
            {
                return new SnapshotSpan(snapshot, start, snapshot.Length - start);
            }

            var end = (int)snapshot.GetLineFromLineNumber(rect.Bottom).Start + rect.Right;

            if (end > snapshot.Length)
                end = snapshot.Length;
            

            return new SnapshotSpan(snapshot, start, end - start);
        }

		public static ITextSnapshotLine GetLineFromLineNumberSafe(this ITextSnapshot snapshot, int number)
		{
			return snapshot.GetLineFromLineNumber(System.Math.Min(number, snapshot.LineCount - 1));
		}
	}
}

using System.Drawing;

namespace Devart.Shell
{
	public interface ITextEditor
	{
		Point CaretPosition { get; set; }

		int LinesCount { get; }

		int GetLineLength(int line);

		void SetScrollPosition(bool vertical, int position);
	}
}

/*
 * Exposes text as lines read by int index, with Start and End points, a per-line hidden check, and
 * a Replace over a TextSpan that returns a string.
 */
using Devart.Shell.Common.Utils;
using System.Drawing;

namespace Devart.Shell.Common.FindReplace.Providers
{
	public interface ITextByLinesProvider
	{
		string this[int index]
		{
			get;
		}

		Point End
		{
			get;
		}

		Point Start
		{
			get;
		}

		bool IsLineHidden(int line);

		string Replace(string replaceWith, TextSpan span);
	}
}

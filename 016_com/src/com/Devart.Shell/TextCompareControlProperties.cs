/*
 * Text compare control property flags; ShowLineNumbers is the same value as LineNumbers (1).
 */
using System;

namespace Devart.Shell
{
	[Flags]
	public enum TextCompareControlProperties
	{
		None = 0,
		LineNumbers= 1,
		WordWrap= 2,
		Font = 4,
		SymbolColoring= 8,
		ShowWhiteSpaces= 16,
		ShowLineNumbers = LineNumbers
	}
}

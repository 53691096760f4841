/*
 * Flags for the parts of a text element; All is 7, the three bits combined.
 */
using System;

namespace Devart.Shell.Common
{
	[Flags]
	public enum TextElementControls
	{
		None = 0,
		ForeColor = 1,
		BackColor = 2,
		FontStyles = 4,
		All = 7
	}
}

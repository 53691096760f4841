/*
 * Flags for layout parts: Size is 6 (Width | Height), and Layout and LocationSize are both 7.
 */
using System;

namespace Devart.Shell.Common.Utils
{
	[Flags]
	public enum LayoutInfo
	{
		None = 0,
		Location = 1,
		Width = 2,
		Height = 4,
		Size = 6,
		LocationSize = Location | Size,
		Layout = 7,
		CompareWizard = 8,
		SourceTarget = 16
	}
}

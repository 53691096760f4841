/*
 * Scroll bar flags: horizontal options use values 1 to 4, vertical ones 8 to 32.
 */
using System;

namespace Devart.Shell
{
	[Flags]
	public enum ScrollBars
    {
        None = 0,
        HorizontalAuto=1,
        HorizontalBottom=2,
        /// <summary>
        /// 3 is HorizontalAuto | HorizontalBottom; VerticalForced (24) is likewise VerticalAuto |
        /// VerticalRight, and Both is 1 | 8 = 9.
        /// </summary>
        HorizontalForced=3,
        HorizontalTop=4,
        VerticalAuto=8,
        VerticalRight=16,
        VerticalForced=24,
        VerticalLeft=32,
        Both = HorizontalAuto | VerticalAuto
    }
}

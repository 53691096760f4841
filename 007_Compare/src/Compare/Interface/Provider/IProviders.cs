/*
 * Bit flags for filtering comparison states; each nonzero member is a distinct bit, so states
 * combine with OR.
 */
using System;

namespace Devart.SytaTor.Compare
{
	[Flags]
	public enum FilterState
	{
		None = 0,
		Different = 1,
		Equal = 2,
		Conflict = 4,
		Selected = 8,
		Unselected = 0x10,
		Valid = 0x20,
		Invalid = 0x40
	}
}

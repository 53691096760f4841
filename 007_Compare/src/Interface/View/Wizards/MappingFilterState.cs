/*
 * Mapping filter flags; each nonzero member is a distinct bit, and All (0xFF) sets all eight of
 * them.
 */
using Devart.SytaTor.Compare;
using Devart.Shell;
using System;

namespace Devart.SytaTor.Compare.Wizards
{
	[Flags]
	public enum MappingFilterState
	{
		None = 0,
		ValidMappings = 1,
		InvalidMappings = 2,
		AutoMapped = 4,
		UserMapped = 8,
		FullyMapped = 0x10,
		PartiallyMapped = 0x20,
		Included = 0x40,
		Excluded = 0x80,
		All = 0xFF
	}
}

/*
 * Capability flags for a text engine, each a separate bit from 1 to 32.
 */
using System;

namespace Devart.Shell
{
	[Flags]
	public enum TextEngineCaps
	{
		CanProvideResults = 1,
		ProvidesOwnControl = 2,
		SupportsInplaceControl = 4,
		SymbolPrecision = 8,
		SupportsCommandLine = 16,
		RequiresCmdLineFormat = 32
	}
}

using System;

namespace Devart.Shell
{
	[Flags]
	public enum CommandBarItemFlags
	{
		None = 0,
		BeginGroup = 0x1
	}
}

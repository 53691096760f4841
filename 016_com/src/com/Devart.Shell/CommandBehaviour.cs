using System;

namespace Devart.Shell
{
	[Flags]
	public enum CommandBehaviour
	{
		None = 0,
		Default = 0x1,
		Global = 0x2,
		AllowRecentList = 0x4,
		DynamicText = 0x8,
		Visible = 0x10,
		ActiveDatabaseConnection = 0x20
	}
}

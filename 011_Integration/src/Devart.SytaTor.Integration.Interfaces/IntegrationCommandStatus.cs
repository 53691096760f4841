using System;

namespace Devart.SytaTor.Integration.Interfaces
{
	[Flags]
	public enum IntegrationCommandStatus
	{
		Supported = 1,
		Enabled = 2,
		On = 4,
		Visible = 8,
		NotInMenu = 16
	}
}

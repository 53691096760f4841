using System.Runtime.InteropServices;

namespace Devart.SytaTor.Integration.Interfaces
{
	[Guid("95F04A69-E8A8-50F0-B595-A5D274EEA5FF")]
	public interface ISSMSSettingsProtector
	{
		ConnectionSettingsProtection ProtectConnectionSettings(UIConnectionInfoAdapter connectionInfoAdapter);
	}
}

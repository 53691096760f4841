namespace Devart.SytaTor.Integration.Interfaces
{
	public interface ISSMSSettingsProtector
	{
		ConnectionSettingsProtection ProtectConnectionSettings(UIConnectionInfoAdapter connectionInfoAdapter);
	}
}

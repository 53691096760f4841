using System;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration.Interfaces
{
	public sealed class ConnectionSettingsProtection : IDisposable
	{
		private readonly object connectionSettings;
		private readonly string password;

		public ConnectionSettingsProtection(object connectionSettings)
		{
			this.connectionSettings = connectionSettings;
			if (connectionSettings != null)
				password = Accessor.Get<string>(connectionSettings, "Password");
		}

		public void Dispose()
		{
			if (connectionSettings != null)
				connectionSettings.GetType().GetProperty("Password").SetValue(connectionSettings, password, null);
		}
	}
}

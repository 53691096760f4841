// Stand-in for SQL Server Management Studio's user settings (Microsoft.SqlServer.Management.UserSettings, SSMS's own assembly, not served): the running SSMS's settings, held in memory, with the saved connections by server type, server and login.
using System;
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UserSettings
{
	public static class Settings<T> where T : new()
	{
		public static T Current { get; } = new T();
	}

	public class SqlStudio
	{
		public SsmsSettings SSMS { get; } = new SsmsSettings();
	}

	public class SsmsSettings
	{
		public ConnectionOptions ConnectionOptions { get; } = new ConnectionOptions();
	}

	public class ConnectionOptions
	{
		public Dictionary<Guid, ServerTypeItem> ServerTypes { get; } = new Dictionary<Guid, ServerTypeItem>();
	}

	public class ServerTypeItem
	{
		public List<ServerInstanceItem> Servers { get; } = new List<ServerInstanceItem>();
	}

	public class ServerInstanceItem
	{
		public string Instance { get; set; }

		public List<ServerConnectionItem> Connections { get; } = new List<ServerConnectionItem>();
	}

	public class ServerConnectionItem
	{
		public int AuthenticationMethod { get; set; }

		public string UserName { get; set; }

		public string Password { get; set; }
	}
}

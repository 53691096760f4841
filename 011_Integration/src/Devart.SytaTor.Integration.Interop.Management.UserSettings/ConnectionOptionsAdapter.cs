using System;
using System.Collections;
using System.Linq;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration.Interop.Management.UserSettings
{
	public class ConnectionOptionsAdapter
	{
		private readonly object connectionOptions;

		public ConnectionOptionsAdapter(object connectionOptions)
		{
			this.connectionOptions = connectionOptions;
		}

		public object GetServerConnectionSettings(Guid serverType, string serverName, int authenticationType, string userName)
		{
			var serverTypes = Accessor.Get<IDictionary>(connectionOptions, "ServerTypes");
			if (!serverTypes.Contains(serverType))
				return null;
			object server = Accessor.Get<IEnumerable>(serverTypes[serverType], "Servers").Cast<object>()
				.FirstOrDefault(s => string.Equals(Accessor.Get<string>(s, "Instance"), serverName, StringComparison.OrdinalIgnoreCase));
			if (server == null)
				return null;
			return Accessor.Get<IEnumerable>(server, "Connections").Cast<object>()
				.FirstOrDefault(c => Accessor.Get<int>(c, "AuthenticationMethod") == authenticationType && Accessor.Get<string>(c, "UserName") == userName);
		}
	}
}

/*
 * Looks up the stored SSMS connection settings for a UI connection's server, server type,
 * authentication type and user name, and wraps them in a ConnectionSettingsProtection.
 */
using Devart.SytaTor.Integration.Interfaces;
using Microsoft.SqlServer.Management.UserSettings;
using Devart.SytaTor.Integration.Interop.Management.UserSettings;

namespace Devart.SytaTor.Integration
{
  class SSMSSettingsProtector : ISSMSSettingsProtector
  {
    public ConnectionSettingsProtection ProtectConnectionSettings(UIConnectionInfoAdapter connectionInfoAdapter)
    {
      string serverName = connectionInfoAdapter.ServerName;
      // An empty or null server name leaves nothing to look up, so callers get null and must
      // handle it.
      if(string.IsNullOrEmpty(serverName))
        return null;
      return new ConnectionSettingsProtection(new ConnectionOptionsAdapter(Settings<SqlStudio>.Current.SSMS.ConnectionOptions).GetServerConnectionSettings(connectionInfoAdapter.ServerType, serverName, connectionInfoAdapter.AuthenticationType, connectionInfoAdapter.UserName));
    }
  }
}

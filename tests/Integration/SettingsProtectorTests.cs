using System;
using Devart.SytaTor.Integration;
using Devart.SytaTor.Integration.Interfaces;
using Microsoft.SqlServer.Management.UserSettings;
using Xunit;

namespace Tests.Integration
{
  public class SettingsProtectorTests
  {
    [Fact]
    public void ProtectionGivesTheSavedConnectionItsPasswordBack()
    {
      Guid serverType = Guid.NewGuid();
      var saved = new ServerConnectionItem { AuthenticationMethod = 1, UserName = "sa", Password = "secret" };
      var server = new ServerInstanceItem { Instance = "LOCAL" };
      server.Connections.Add(saved);
      var type = new ServerTypeItem();
      type.Servers.Add(server);
      Settings<SqlStudio>.Current.SSMS.ConnectionOptions.ServerTypes[serverType] = type;
      try
      {
        var protector = new SSMSSettingsProtector();
        var connection = new UIConnectionInfoAdapter { ServerType = serverType, ServerName = "local", AuthenticationType = 1, UserName = "sa" };
        using (protector.ProtectConnectionSettings(connection))
        {
          saved.Password = null;
        }
        Assert.Equal("secret", saved.Password);
        Assert.Null(protector.ProtectConnectionSettings(new UIConnectionInfoAdapter { ServerType = serverType }));
        connection.UserName = "other";
        using (protector.ProtectConnectionSettings(connection))
        {
          saved.Password = "changed";
        }
        Assert.Equal("changed", saved.Password);
      }
      finally
      {
        Settings<SqlStudio>.Current.SSMS.ConnectionOptions.ServerTypes.Remove(serverType);
      }
    }
  }
}

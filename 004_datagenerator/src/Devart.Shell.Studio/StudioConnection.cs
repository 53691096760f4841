using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Devart.SytaTor;

namespace Devart.Shell.Studio
{
  public class StudioConnection : IDataConnection
  {
    public string Name { get; set; }

    public Guid Provider { get; set; }

    public string ConnectionString { get; set; }

    public IDataConnectionSupport ConnectionSupport
    {
      get { return new DataConnectionSupport(Provider, ConnectionString) { DataConnection = this }; }
    }

    public IDictionary<string, string> SecurityInfo
    {
      get
      {
        System.Data.Common.DbConnectionStringBuilder builder = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = ConnectionString };
        object password;
        return builder.TryGetValue("Password", out password) ? new Dictionary<string, string> { { "Password", (string)password } } : new Dictionary<string, string>();
      }
    }

    public override string ToString()
    {
      return Name;
    }

    public static IDictionary<string, Guid> Providers
    {
      get
      {
        return typeof(Devart.SytaTor.Constants).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.Name.EndsWith("ProviderId") && ServiceManager.GetContainer((Guid)f.GetValue(null)) != null)
          .ToDictionary(f => f.Name.Substring(0, f.Name.Length - "ProviderId".Length), f => (Guid)f.GetValue(null));
      }
    }

    public static void Load(string fileName)
    {
      DataConnectionUtils.Connections.Clear();
      if (File.Exists(fileName))
        DataConnectionUtils.Connections.AddRange(XDocument.Load(fileName).Root.Elements("Connection").Select(e => new StudioConnection
        {
          Name = (string)e.Attribute("Name"),
          Provider = new Guid((string)e.Attribute("Provider")),
          ConnectionString = e.Attribute("Password") == null ? (string)e.Attribute("ConnectionString") : new System.Data.Common.DbConnectionStringBuilder
          {
            ConnectionString = (string)e.Attribute("ConnectionString"),
            ["Password"] = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String((string)e.Attribute("Password")), null, DataProtectionScope.CurrentUser))
          }.ConnectionString
        }));
    }

    public static void Save(string fileName)
    {
      new XDocument(new XElement("Connections", DataConnectionUtils.Connections.OfType<StudioConnection>().Select(c => new XElement("Connection",
        new XAttribute("Name", c.Name), new XAttribute("Provider", c.Provider), new XAttribute("ConnectionString", WithoutPassword(c.ConnectionString)),
        c.SecurityInfo.TryGetValue("Password", out string password) ? new XAttribute("Password", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser))) : null)))).Save(fileName);
    }

    // The password is saved apart from the connection string, encrypted for the current user.
    private static string WithoutPassword(string connectionString)
    {
      System.Data.Common.DbConnectionStringBuilder builder = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = connectionString };
      return builder.Remove("Password") ? builder.ConnectionString : connectionString;
    }
  }
}

/*
 * Creates UrnPathHolder values for the three paths UrnPathHolder.Equals can match: a server keyed
 * by connection string, the databases folder with no value, and a database keyed by name.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System.Text;
using Devart;
using Devart.SytaTor.Integration.Interfaces;

namespace Devart.SytaTor.Integration
{
  class UrnStringBuilder : IUrnStringBuilder
  {
    public IUrnPathHolder BuildServerUrn(string connectionString)
    {
      return new UrnPathHolder("Server", connectionString);
    }

    public IUrnPathHolder BuildDatabaseFolderUrn()
    {
      return new UrnPathHolder("Server/DatabasesFolder", null);
    }

    public IUrnPathHolder BuildDatabaseUrn(string databaseName)
    {
      return new UrnPathHolder("Server/Database", databaseName);
    }

    /// <summary>
    /// Doubles each single quote, so a'b becomes a''b; a null value throws when the loop enumerates
    /// it.
    /// </summary>
    static string EscapeName(string value)
    {
      StringBuilder result = new StringBuilder();
      foreach(char ch in value)
      {
        result.Append(ch);
        if('\'' == ch)
        {
          result.Append(ch);
        }
      }

      return result.ToString();
    }
  }
}

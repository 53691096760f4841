using System.Text.RegularExpressions;

namespace Devart.SytaTor.Oracle
{
  public class OracleServerInformation : IServerInformation
  {
    private readonly bool hasDbaPrivileges;

    public OracleServerInformation()
      : this(null, false)
    {
    }

    public OracleServerInformation(string serverVersion, bool hasDbaPrivileges)
    {
      Read(serverVersion);
      this.hasDbaPrivileges = hasDbaPrivileges;
    }

    public void Refresh(Devart.Data.IDbConnectionExtension connection)
    {
      Read(((System.Data.Common.DbConnection)connection).ServerVersion);
    }

    private void Read(string serverVersion)
    {
      Match match = Regex.Match(serverVersion ?? string.Empty, @"^(\d+)\.(\d+)");
      if (match.Success)
        ServerVersionNumber = int.Parse(match.Groups[1].Value) * 10000 + int.Parse(match.Groups[2].Value) * 100;
    }

    public int ServerVersionNumber { get; private set; }

    public bool IsPropertySupported(string propertyName)
    {
      return propertyName == "SupportsCharLengthSemantics" || propertyName == "HasDbaPrivileges";
    }

    public object GetProperty(string propertyName)
    {
      return propertyName == "HasDbaPrivileges" ? hasDbaPrivileges : IsPropertySupported(propertyName);
    }

    public void SetProperty(string propertyName, object value)
    {
    }
  }
}

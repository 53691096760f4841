// Stand-in for dotConnect for Oracle's Oracle client homes: the one home is the folder that ORACLE_HOME names (no Oracle client is installed on these machines, so there is usually none).
using System;
using System.IO;

namespace Devart.Data.Oracle
{
  public enum OracleConnectMode
  {
    Default,
    SysDba,
    SysOper
  }

  public class OracleHome
  {
    public OracleHome(string path)
    {
      Path = path;
      Name = System.IO.Path.GetFileName(path.TrimEnd(System.IO.Path.DirectorySeparatorChar));
    }

    public string Name { get; private set; }

    public string Path { get; private set; }
  }

  public class OracleHomeCollection
  {
    public OracleHome DefaultHome
    {
      get
      {
        string path = Environment.GetEnvironmentVariable("ORACLE_HOME");
        if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
          throw new InvalidOperationException("No Oracle client home is installed.");
        return new OracleHome(path);
      }
    }

    public OracleHome this[string name]
    {
      get
      {
        OracleHome home = DefaultHome;
        if (!string.Equals(home.Name, name, StringComparison.OrdinalIgnoreCase))
          throw new InvalidOperationException("Oracle client home " + name + " is not installed.");
        return home;
      }
    }
  }
}

// Stand-in for Devart.Data.Oracle.OracleProviderFactory (dotConnect for Oracle): creates this stand-in's connections and commands.
using System.Data.Common;

namespace Devart.Data.Oracle
{
  public class OracleProviderFactory : DbProviderFactory
  {
    public static readonly OracleProviderFactory Instance = new OracleProviderFactory();

    public override DbConnection CreateConnection()
    {
      return new OracleConnection();
    }

    public override DbCommand CreateCommand()
    {
      return new OracleCommand();
    }
  }
}

// Stand-in for Devart.Data.MySql.MySqlProviderFactory (dotConnect for MySQL): creates this stand-in's connections and commands.
using System.Data.Common;

namespace Devart.Data.MySql
{
  public class MySqlProviderFactory : DbProviderFactory
  {
    public static readonly MySqlProviderFactory Instance = new MySqlProviderFactory();

    public override DbConnection CreateConnection()
    {
      return new MySqlConnection();
    }

    public override DbCommand CreateCommand()
    {
      return new MySqlCommand();
    }
  }
}

// Stand-in for Devart.Data.MySql.MySqlConnectionStringBuilder (dotConnect for MySQL), handing on to MySqlConnector's builder.
namespace Devart.Data.MySql
{
  public class MySqlConnectionStringBuilder
  {
    private readonly MySqlConnector.MySqlConnectionStringBuilder inner;

    public MySqlConnectionStringBuilder(string connectionString)
    {
      inner = new MySqlConnector.MySqlConnectionStringBuilder(connectionString);
    }

    public string Host
    {
      get { return inner.Server; }
      set { inner.Server = value; }
    }
  }
}

// Stand-in for Devart.Data.MySql.MySqlDecimal (dotConnect for MySQL): a MySQL DECIMAL value, handing on to MySqlConnector's.
namespace Devart.Data.MySql
{
  public struct MySqlDecimal
  {
    private readonly MySqlConnector.MySqlDecimal value;

    internal MySqlDecimal(MySqlConnector.MySqlDecimal value)
    {
      this.value = value;
    }

    public decimal Value => value.Value;
  }
}

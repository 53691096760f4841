// Stand-in for Devart.Data.MySql.MySqlDateTime (dotConnect for MySQL): a MySQL date/time value, handing on to MySqlConnector's.
using System;

namespace Devart.Data.MySql
{
  public struct MySqlDateTime
  {
    private readonly MySqlConnector.MySqlDateTime value;

    internal MySqlDateTime(MySqlConnector.MySqlDateTime value)
    {
      this.value = value;
    }

    public DateTime Value => value.GetDateTime();
  }
}

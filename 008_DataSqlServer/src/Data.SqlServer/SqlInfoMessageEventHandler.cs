namespace Devart.Data.SqlServer
{
  public delegate void SqlInfoMessageEventHandler(object sender, SqlInfoMessageEventArgs e);
}

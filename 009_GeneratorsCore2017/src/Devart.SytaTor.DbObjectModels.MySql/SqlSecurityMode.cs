namespace Devart.SytaTor.DbObjectModels.MySql
{
  public enum SqlSecurityMode
  {
    Definer,
    Invoker
  }
}

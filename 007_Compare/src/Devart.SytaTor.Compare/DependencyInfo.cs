using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class DependencyInfo
  {
    public IDbObject DependentObject { get; set; }
  }
}

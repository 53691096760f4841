using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels
{
  public class ParameterModel : DbObjectModel
  {
    public ParameterModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Parameter; }
    }

    public IDbObjectReference DataType { get; set; }
  }
}

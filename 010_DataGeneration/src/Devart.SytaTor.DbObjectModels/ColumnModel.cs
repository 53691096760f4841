using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels
{
  public class ColumnModel : DbObjectModel
  {
    public ColumnModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Column; }
    }

    public bool IsUnique { get; set; }
  }
}

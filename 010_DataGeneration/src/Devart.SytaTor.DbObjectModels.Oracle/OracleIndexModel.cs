using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OracleIndexModel : DbObjectModel, IIndexModel
  {
    public OracleIndexModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Index; }
    }

    public bool IsUnique { get; set; }

    public IEnumerable<IDbObjectReference> Columns
    {
      get { return References.Where(r => r.Description == "TargetColumns"); }
    }

    public IDbObjectReference RelatedKey { get; set; }
  }
}

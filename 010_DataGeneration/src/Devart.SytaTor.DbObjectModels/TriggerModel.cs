using System.Collections.Generic;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels
{
  public class TriggerModel : DbObjectModel
  {
    private readonly List<IAlterObjectModel> alters = new List<IAlterObjectModel>();

    public TriggerModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Trigger; }
    }

    public IDbObjectReference Target
    {
      get { return GetReference("TargetObject"); }
    }

    public IList<IAlterObjectModel> Alters
    {
      get { return alters; }
    }

    public void AddAlter(IAlterObjectModel alter)
    {
      alters.Add(alter);
      alter.Targets.Add(this);
    }
  }
}

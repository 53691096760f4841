using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Repository
{
  public class ModelMemberCollection
  {
    private readonly List<IDbObjectModel> members = new List<IDbObjectModel>();

    public DbObjectType LoadUpMask { get; set; }

    public void Add(IDbObjectModel model)
    {
      members.Add(model);
    }

    public bool Contains(IDbObjectModel model)
    {
      return members.Contains(model);
    }

    public IList<IDbObjectModel> GetMembersOfType(DbObjectType type)
    {
      return members.Where(m => Equals(m.Type, type)).ToList();
    }
  }
}

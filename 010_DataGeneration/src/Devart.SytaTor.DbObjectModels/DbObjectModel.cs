using System;
using System.Collections.Generic;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels
{
  public abstract class DbObjectModel : IDbObjectModel
  {
    private readonly IObjectModelName modelName;
    private readonly List<IDbObjectReference> references = new List<IDbObjectReference>();
    private readonly List<IDbObjectModel> dependencies = new List<IDbObjectModel>();

    protected DbObjectModel(IObjectModelName modelName, ILocation location)
    {
      this.modelName = modelName;
      Location = location;
      UID = Guid.NewGuid();
      Properties = new ModelProperties();
    }

    public Guid UID { get; private set; }

    public Guid RootUID { get; set; }

    public Guid ParentUID { get; set; }

    private string name;

    public string Name
    {
      get { return name ?? (modelName != null ? modelName.Name : null); }
      set { name = value; }
    }

    public string FullName
    {
      get { return modelName != null && !string.IsNullOrEmpty(modelName.FullName) ? modelName.FullName : Name; }
    }

    public abstract DbObjectType Type { get; }

    public ILocation Location { get; private set; }

    public IDbObjectReference Parent { get; set; }

    public ModelProperties Properties { get; private set; }

    public ModelMemberCollection Members { get; } = new ModelMemberCollection();

    public IEnumerable<IDbObjectReference> References
    {
      get { return references; }
    }

    public IList<IDbObjectModel> Dependencies
    {
      get { return dependencies; }
    }

    public void AddReference(IDbObjectReference reference)
    {
      references.Add(reference);
    }

    public IDbObjectReference GetReference(string description)
    {
      return references.Find(r => r.Description == description);
    }

    public void AddDependency(IDbObjectModel model)
    {
      if (!dependencies.Contains(model))
        dependencies.Add(model);
    }
  }
}

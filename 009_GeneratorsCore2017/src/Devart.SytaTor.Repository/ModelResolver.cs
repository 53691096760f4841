using System;
using System.Linq;
using Devart.Shell;

namespace Devart.SytaTor.Repository
{
  public class ModelResolver : IModelResolver
  {
    public ModelResolver(IIocContainer container, IObjectRepository repository)
    {
      Container = container;
      Repository = repository;
    }

    public IIocContainer Container { get; private set; }

    public IObjectRepository Repository { get; private set; }

    public virtual DbObjectType ModelType
    {
      get { return null; }
    }

    public bool Resolve(BinderModelInfo modelInfo)
    {
      IDbObjectModel model = modelInfo.Model;
      IDbObjectModel parent = GetParent(modelInfo);
      if (parent != null)
      {
        if (model.Parent.Object == null)
          model.Parent.Object = parent;
        if (!parent.Members.Contains(model))
          parent.Members.Add(model);
      }
      bool resolved = model.Parent == null || model.Parent.Object != null;
      foreach (IDbObjectReference reference in model.References.ToList())
        resolved &= ResolveReference(modelInfo, reference);
      return AfterResolve(modelInfo) && resolved;
    }

    protected virtual IDbObjectModel GetParent(BinderModelInfo modelInfo)
    {
      IDbObjectReference parent = modelInfo.Model.Parent;
      return parent != null ? parent.Object ?? Repository.Resolve(parent) : null;
    }

    protected virtual bool ResolveReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      if (reference.Object == null)
        reference.Object = Repository.Resolve(reference);
      return reference.Object != null;
    }

    protected virtual bool AfterResolve(BinderModelInfo modelInfo)
    {
      return true;
    }

    protected bool ResolveColumnReferences(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      IDbObjectModel parent = modelInfo.Model.Parent != null ? modelInfo.Model.Parent.Object : null;
      if (parent != null)
        reference.Object = parent.Members.GetMembersOfType(DbObjectType.Column).FirstOrDefault(column => IsNameEquals(column.Name, reference.Name));
      return reference.Object != null;
    }

    protected bool IsNameEquals(string name, string otherName)
    {
      return string.Equals(name, otherName, StringComparison.Ordinal);
    }
  }
}

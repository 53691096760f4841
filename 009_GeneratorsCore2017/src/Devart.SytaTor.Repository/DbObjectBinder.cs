using System.Collections.Generic;
using System.Linq;
using Devart.Shell;

namespace Devart.SytaTor.Repository
{
  public abstract class DbObjectBinder : IDbObjectBinder
  {
    private const int MaxPasses = 5;

    private readonly Dictionary<DbObjectType, IModelResolver> resolvers = new Dictionary<DbObjectType, IModelResolver>();
    private IModelResolver defaultResolver;

    protected DbObjectBinder(IIocContainer container, IObjectRepository repository, IDbObjectModel initialServer)
    {
      Container = container;
      Repository = repository;
      InitialServer = initialServer;
    }

    public IIocContainer Container { get; private set; }

    public IObjectRepository Repository { get; private set; }

    public IDbObjectModel InitialServer { get; private set; }

    public virtual bool IsRoot(DbObjectType objectType)
    {
      return objectType == DbObjectType.Database;
    }

    public void Bind()
    {
      if (defaultResolver == null)
        defaultResolver = CreateDefaultResolver();
      List<BinderModelInfo> pending = Repository.GetObjects().Select(model => new BinderModelInfo(model)).ToList();
      for (int pass = 0; pass < MaxPasses && pending.Count > 0; pass++)
      {
        var unresolved = new List<BinderModelInfo>();
        foreach (BinderModelInfo modelInfo in pending)
        {
          IModelResolver resolver;
          if (!resolvers.TryGetValue(modelInfo.Model.Type, out resolver))
            resolver = defaultResolver;
          if (!resolver.Resolve(modelInfo) || modelInfo.Status.HasFlag(BindStatus.NeedFix) && pass == 0)
            unresolved.Add(modelInfo);
        }
        if (unresolved.Count == pending.Count && pass > 0)
          break;
        pending = unresolved;
      }
      foreach (IAlterObjectModel alter in Repository.GetObjects().OfType<IAlterObjectModel>().Where(model => model.Targets.Count == 0))
        OnTargetsEmpty(alter);
    }

    protected void RegisterModelResolvers(params IModelResolver[] modelResolvers)
    {
      foreach (IModelResolver resolver in modelResolvers)
        resolvers[resolver.ModelType] = resolver;
    }

    protected abstract IModelResolver CreateDefaultResolver();

    protected virtual void OnTargetsEmpty(IAlterObjectModel model)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.Search
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using Devart.Shell;
  using Devart.Shell.Common;
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class LocalOwners : ILocalOwners
  {
    private readonly List<KeyValuePair<IDeclaration, int>> owners;

    public LocalOwners(IIocContainer container)
    {
      owners = new List<KeyValuePair<IDeclaration, int>>();
    }

    protected LocalOwners(LocalOwners source)
    {
      owners = new List<KeyValuePair<IDeclaration, int>>(source.owners);
      ScopeOwners = source.ScopeOwners;
    }

    public IList<IDeclaration> ScopeOwners { get; set; }

    public bool IsEmpty
    {
      get { return owners.Count == 0; }
    }

    public void Add(IDeclaration owner, int level)
    {
      owners.Add(new KeyValuePair<IDeclaration, int>(owner, level));
    }

    public void AddCorrelated(IDeclaration owner)
    {
      AddCorrelatedOwner(owner);
    }

    public bool Contains(IDeclaration owner)
    {
      return owners.Any(item => ReferenceEquals(item.Key, owner));
    }

    public IList<IDeclaration> GetAllOwners()
    {
      return owners.Select(item => item.Key).ToList();
    }

    public virtual bool IsHidden(IDeclaration declaration)
    {
      return false;
    }

    public virtual void UpdateLocalOwnersDependentOnContext(SearchStrategyParameters parameters)
    {
    }

    protected virtual void AddCorrelatedOwner(IDeclaration owner)
    {
      Add(owner, -1);
    }

    public virtual object Clone()
    {
      return new LocalOwners(this);
    }
  }
}

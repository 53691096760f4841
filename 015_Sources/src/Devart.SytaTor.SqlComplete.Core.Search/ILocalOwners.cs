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

  public interface ILocalOwners : ICloneable
  {
    IList<IDeclaration> ScopeOwners { get; set; }

    void Add(IDeclaration owner, int level);

    void AddCorrelated(IDeclaration owner);

    bool Contains(IDeclaration owner);

    IList<IDeclaration> GetAllOwners();

    bool IsHidden(IDeclaration declaration);

    void UpdateLocalOwnersDependentOnContext(SearchStrategyParameters parameters);
  }
}

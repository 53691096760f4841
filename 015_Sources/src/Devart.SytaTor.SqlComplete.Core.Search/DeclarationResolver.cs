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

  public class DeclarationResolver : IDeclarationResolver
  {
    protected readonly IIocContainer container;
    protected readonly ISqlCompleteEnvironmentDescriptor environment;
    private IScope scope;

    public DeclarationResolver(IIocContainer container, ISqlCompleteEnvironmentDescriptor environment)
    {
      this.container = container;
      this.environment = environment;
      TypesTree = container.Resolve<IServerTypesTree>();
    }

    protected IServerTypesTree TypesTree { get; }

    public bool Resolve(IScope scope, IDeclaration declaration, IDefaultNameMap defaultNames, IIncompletesStorage incompletes)
    {
      this.scope = scope;
      bool resolved = ResolveInternal(declaration, defaultNames, incompletes, false);
      if (!resolved && incompletes != null)
        incompletes.Add(declaration);
      return resolved;
    }

    protected virtual bool ResolveInternal(IDeclaration declaration, IDefaultNameMap defaultNames, IIncompletesStorage incompletes, bool force)
    {
      IDeclarationReference reference = declaration as IDeclarationReference;
      if (reference == null || reference.ReferencedDeclaration != null && !force)
        return true;
      return FillReference(reference, defaultNames, incompletes);
    }

    protected bool FillReference(IDeclarationReference reference, IDefaultNameMap defaultNames, IIncompletesStorage incompletes)
    {
      BitSet types = GetReferencedType(reference);
      BitSet sourceTypes = GetSourceTypes(types) & ~types;
      List<IDeclaration> candidates = new List<IDeclaration>();
      foreach (IDeclaration declaration in scope.Declarations)
        Collect(declaration, reference, types, sourceTypes, defaultNames, candidates);
      IDeclaration found = candidates.Count > 0 ? GetFitDeclaration(reference, candidates) : null;
      if (found == null)
        return false;
      reference.ReferencedDeclaration = found;
      return true;
    }

    private void Collect(IDeclaration declaration, IDeclarationReference reference, BitSet types, BitSet sourceTypes, IDefaultNameMap defaultNames, List<IDeclaration> candidates)
    {
      if (ReferenceEquals(declaration, reference))
        return;
      if (types.Contains(declaration.Type) && string.Equals(declaration.Name, reference.ReferencedName, StringComparison.OrdinalIgnoreCase))
        candidates.Add(declaration);
      else if (sourceTypes.Contains(declaration.Type))
      {
        string owner = defaultNames.GetCurrentOwner(declaration.Type);
        if (owner == null || string.Equals(owner, declaration.Name, StringComparison.OrdinalIgnoreCase))
        {
          foreach (IDeclaration child in declaration.Children)
            Collect(child, reference, types, sourceTypes, defaultNames, candidates);
        }
      }
    }

    protected virtual BitSet GetReferencedType(IDeclarationReference reference)
    {
      return reference.ReferencedType;
    }

    protected virtual IDeclaration GetFitDeclaration(IDeclarationReference reference, IList<IDeclaration> candidates)
    {
      return candidates.OrderByDescending(candidate => candidate.Priority).First();
    }

    protected virtual BitSet GetSourceTypes(BitSet types)
    {
      BitSet sourceTypes = DeclarationType.None;
      if (IntersectionMasks(types, DeclarationType.Schema))
        sourceTypes |= DeclarationType.Database;
      if (IntersectionMasks(types | sourceTypes, DeclarationType.Database))
        sourceTypes |= DeclarationType.Server;
      return sourceTypes;
    }

    protected bool IntersectionMasks(BitSet first, BitSet second)
    {
      return !(first & second).IsEmpty;
    }
  }
}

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

  public class DeclarationMembersSearchStrategy
  {
    protected readonly IIocContainer container;

    public DeclarationMembersSearchStrategy(IIocContainer container, SearchStrategyParameters parameters)
    {
      this.container = container;
      Parameters = parameters;
    }

    public SearchStrategyParameters Parameters { get; }

    protected virtual bool AutoFilterVirtualOwners
    {
      get { return true; }
    }

    public IList<IDeclaration> Search(IList<IScope> scopes, IIncompletesStorage incompletes)
    {
      if (Parameters.LocalOwners != null)
        Parameters.LocalOwners.UpdateLocalOwnersDependentOnContext(Parameters);
      return SearchInternal(scopes, incompletes);
    }

    protected virtual IList<IDeclaration> SearchInternal(IList<IScope> scopes, IIncompletesStorage incompletes)
    {
      List<IDeclaration> result = new List<IDeclaration>();
      IList<IDeclaration> owners = Parameters.LocalOwners != null ? Parameters.LocalOwners.GetAllOwners() : new List<IDeclaration>();
      SearchTreeNode tree = container.Resolve<SearchTreeBuilder>().Build(Parameters.CodeContext, Parameters.EnteredName, Parameters.DefaultOwners, owners);
      foreach (IDeclaration declaration in scopes.SelectMany(scope => scope.Declarations))
      {
        if (Parameters.EnteredName.Count == 0)
          AddResult(result, null, declaration);
        else if (Parameters.EnteredName.Count == 1 && string.Equals(declaration.Name, Parameters.EnteredName[0].Text, StringComparison.OrdinalIgnoreCase)
          && !SkipNodeMatch(null, declaration))
        {
          foreach (IDeclaration child in declaration.Children)
            AddResult(result, null, child);
        }
        Match(tree, declaration, result);
      }
      if (AutoFilterVirtualOwners)
        FilterVirtualDeclarations(result, incompletes);
      return result;
    }

    protected void FilterVirtualDeclarations(List<IDeclaration> declarations, IIncompletesStorage incompletes)
    {
      if (incompletes != null)
        declarations.RemoveAll(declaration => incompletes.Contains(declaration));
    }

    protected virtual bool SkipNodeMatch(SearchTreeNode node, IDeclaration declaration)
    {
      return Parameters.LocalOwners != null && Parameters.LocalOwners.IsHidden(declaration);
    }

    private void Match(SearchTreeNode node, IDeclaration declaration, List<IDeclaration> result)
    {
      foreach (SearchTreeNode child in node.Children)
      {
        if (!child.Matches(declaration) || SkipNodeMatch(child, declaration))
          continue;
        foreach (IDeclaration member in declaration.Children)
        {
          if (child.HasResults && ((DbObjectType)member.Type & child.TypeFilter) != DbObjectType.Unknown)
            AddResult(result, child, member);
          Match(child, member, result);
        }
      }
    }

    private void AddResult(List<IDeclaration> result, SearchTreeNode node, IDeclaration declaration)
    {
      if (!result.Contains(declaration) && !SkipNodeMatch(node, declaration)
        && Parameters.CodeContext.IsAllowed(declaration, Parameters.SyntaxContext, Parameters.Position))
        result.Add(declaration);
    }
  }
}

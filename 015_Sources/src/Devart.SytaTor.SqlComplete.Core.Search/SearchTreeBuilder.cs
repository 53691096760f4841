namespace Devart.SytaTor.SqlComplete.Core.Search
{
  using System.Collections.Generic;
  using Devart.Shell;
  using Devart.Shell.Common;
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class SearchTreeBuilder
  {
    protected readonly IServerTypesTree typesTree;

    public SearchTreeBuilder(IIocContainer container)
    {
      typesTree = container.Resolve<IServerTypesTree>();
    }

    public SearchTreeNode Build(ICodeContext codeContext, IList<CriteriaInfo> inputName, IDefaultNameMap defaultOwners, IList<IDeclaration> owners)
    {
      BuilderContext context = new BuilderContext(inputName ?? new List<CriteriaInfo>(), (DbObjectType)codeContext.AllowedTypes,
        GetOwnersFilter(codeContext, owners ?? new List<IDeclaration>()), defaultOwners);
      SearchTreeNode root = new SearchTreeNode(null, DbObjectType.Unknown, true, false, false, false, context.AllowedResultTypes, true);
      foreach (TypesTreeNode typeNode in typesTree.Root)
        BuildChildSubTree(context, root, typeNode, 0, true);
      return root;
    }

    protected virtual bool IsTypedObject(DbObjectType type)
    {
      return (type & (DbObjectType.Table | DbObjectType.View | DbObjectType.TableValuedFunction)) != DbObjectType.Unknown;
    }

    protected virtual DbObjectType GetOwnersFilter(ICodeContext codeContext, IList<IDeclaration> owners)
    {
      return (DbObjectType)(codeContext.OwnersTypeFilter | codeContext.AllowedTypes | codeContext.ParentTypes) | DbObjectType.Server;
    }

    protected virtual bool VerifyInputName(BuilderContext context, SearchTreeNode node, TypesTreeNode typeNode, int level)
    {
      return node.IsAnyObjectOfType || !string.IsNullOrEmpty(node.Name) || (typeNode.Type & context.AllowedOwnersTypes) == DbObjectType.Unknown;
    }

    protected virtual bool BuildDefaultOwnerSearchSubTree(string ownerName, BuilderContext context, SearchTreeNode node, TypesTreeNode typeNode, int level)
    {
      if (string.IsNullOrEmpty(ownerName))
        return false;
      DbObjectType resultTypes = typeNode.ChildrenMask & context.AllowedResultTypes;
      SearchTreeNode ownerNode = new SearchTreeNode(ownerName, typeNode.Type, true, false, context.InputName.Count == 0 && resultTypes != DbObjectType.Unknown,
        false, GetTypeFilter(context, typeNode), false);
      return BuildSearchSubTree(context, node, ownerNode, typeNode, level);
    }

    protected virtual bool BuildSearchSubTree(BuilderContext context, SearchTreeNode parent, SearchTreeNode node, TypesTreeNode typeNode, int level)
    {
      if (!VerifyInputName(context, node, typeNode, level))
        return false;
      bool built = node.HasResults || node.Children.Count > 0;
      foreach (TypesTreeNode child in typeNode)
        built |= BuildChildSubTree(context, node, child, level, node.IsDefaultOwner);
      if (built)
        parent.Add(node);
      return built;
    }

    private bool BuildChildSubTree(BuilderContext context, SearchTreeNode node, TypesTreeNode child, int level, bool defaultOwners)
    {
      if ((child.Type & context.AllowedOwnersTypes) == DbObjectType.Unknown)
        return false;
      bool built = false;
      if (level < context.InputName.Count)
      {
        bool last = level + 1 == context.InputName.Count;
        DbObjectType resultTypes = child.ChildrenMask & context.AllowedResultTypes;
        SearchTreeNode enteredNode = new SearchTreeNode(context.InputName[level].Text, child.Type, false, true, last && resultTypes != DbObjectType.Unknown,
          false, GetTypeFilter(context, child), false);
        built |= BuildSearchSubTree(context, node, enteredNode, child, level + 1);
      }
      if (defaultOwners && context.DefaultOwners != null && !IsTypedObject(child.Type))
        built |= BuildDefaultOwnerSearchSubTree(context.DefaultOwners.GetCurrentOwner((BitSet)child.Type), context, node, child, level);
      return built;
    }

    private static DbObjectType GetTypeFilter(BuilderContext context, TypesTreeNode typeNode)
    {
      return (typeNode.Type | typeNode.ChildrenMask) & (context.AllowedResultTypes | context.AllowedOwnersTypes);
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.Search
{
  using System;
  using System.Collections.Generic;
  using Devart.SytaTor.DeclarationRepository;

  public class SearchTreeNode
  {
    private readonly List<SearchTreeNode> children = new List<SearchTreeNode>();

    public SearchTreeNode(string name, DbObjectType type, bool isDefaultOwner, bool isEntered, bool hasResults, bool isLocal, DbObjectType typeFilter, bool isAnyObjectOfType)
    {
      Name = name;
      Type = type;
      IsDefaultOwner = isDefaultOwner;
      IsEntered = isEntered;
      HasResults = hasResults;
      IsLocal = isLocal;
      TypeFilter = typeFilter;
      IsAnyObjectOfType = isAnyObjectOfType;
    }

    public string Name { get; }

    public DbObjectType Type { get; }

    public bool IsDefaultOwner { get; }

    public bool IsEntered { get; }

    public bool HasResults { get; }

    public bool IsLocal { get; }

    public DbObjectType TypeFilter { get; }

    public bool IsAnyObjectOfType { get; }

    public IList<SearchTreeNode> Children
    {
      get { return children; }
    }

    public void Add(SearchTreeNode node)
    {
      children.Add(node);
    }

    public bool Matches(IDeclaration declaration)
    {
      return (DbObjectType)declaration.Type == Type && (IsAnyObjectOfType || string.Equals(declaration.Name, Name, StringComparison.OrdinalIgnoreCase));
    }
  }
}

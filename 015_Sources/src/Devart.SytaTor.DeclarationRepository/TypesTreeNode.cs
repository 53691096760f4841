namespace Devart.SytaTor.DeclarationRepository
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;

  public class TypesTreeNode : IEnumerable<TypesTreeNode>
  {
    private readonly List<TypesTreeNode> children = new List<TypesTreeNode>();

    public TypesTreeNode(DbObjectType type, params TypesTreeNode[] children)
    {
      Type = type;
      this.children.AddRange(children);
    }

    public DbObjectType Type { get; }

    public DbObjectType ChildrenMask
    {
      get { return children.Aggregate(DbObjectType.Unknown, (mask, child) => mask | child.Type); }
    }

    public IEnumerator<TypesTreeNode> GetEnumerator()
    {
      return children.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}

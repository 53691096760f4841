namespace Devart.SytaTor.DeclarationRepository
{
  using System.Collections.Generic;
  using Devart.Shell.Common;

  public class Declaration : IDeclaration
  {
    private readonly List<IDeclaration> children = new List<IDeclaration>();

    public Declaration(BitSet type, string name, Declaration parent)
    {
      Type = type;
      Name = name;
      Parent = parent;
      Priority = DeclarationPriority.Normal;
      if (parent != null)
        parent.children.Add(this);
    }

    public BitSet Type { get; }

    public string Name { get; }

    public IDeclaration Parent { get; }

    public IList<IDeclaration> Children
    {
      get { return children; }
    }

    public DeclarationPriority Priority { get; set; }

    public IDeclaration GetDatabase()
    {
      return FindAbove(DeclarationType.Database);
    }

    public IDeclaration TryGetServer()
    {
      return FindAbove(DeclarationType.Server | DeclarationType.LinkedServer);
    }

    private IDeclaration FindAbove(BitSet types)
    {
      for (IDeclaration current = this; current != null; current = current.Parent)
      {
        if (types.Contains(current.Type))
          return current;
      }
      return null;
    }

    public override string ToString()
    {
      return Name;
    }
  }
}

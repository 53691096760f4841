namespace Devart.SytaTor.DeclarationRepository
{
  using System.Drawing;
  using Devart.Shell.Common;

  public class ReferenceDeclaration : Declaration, IDeclarationReference
  {
    public ReferenceDeclaration(BitSet type, string name, Declaration parent, BitSet referencedType, string referencedName, Point position)
      : base(type, name, parent)
    {
      ReferencedType = referencedType;
      ReferencedName = referencedName ?? name;
      Position = position;
    }

    public BitSet ReferencedType { get; }

    public string ReferencedName { get; }

    public IDeclaration ReferencedDeclaration { get; set; }

    public Point Position { get; }

    public int GetRelativePos(Point position)
    {
      if (Position.Y != position.Y)
        return Position.Y < position.Y ? -1 : 1;
      return Position.X.CompareTo(position.X);
    }
  }
}

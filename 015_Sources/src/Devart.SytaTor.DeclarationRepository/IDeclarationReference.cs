namespace Devart.SytaTor.DeclarationRepository
{
  using Devart.Shell.Common;

  public interface IDeclarationReference
  {
    BitSet ReferencedType { get; }

    string ReferencedName { get; }

    IDeclaration ReferencedDeclaration { get; set; }
  }
}

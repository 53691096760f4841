namespace Devart.SytaTor.DeclarationRepository
{
  using Devart.Shell.Common;

  public interface IServerTypesTree
  {
    TypesTreeNode Root { get; }

    BitSet TableSourceTypes { get; }

    bool IsTableSource(IDeclaration declaration);
  }
}

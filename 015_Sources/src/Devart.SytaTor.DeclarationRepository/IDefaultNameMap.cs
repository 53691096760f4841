namespace Devart.SytaTor.DeclarationRepository
{
  using Devart.Shell.Common;

  public interface IDefaultNameMap
  {
    string GetCurrentOwner(BitSet type);

    void SetCurrentOwner(BitSet type, string name);

    bool IsDefaultOwner(BitSet type, string name);
  }
}

namespace Devart.SytaTor.DeclarationRepository
{
  public interface IIncompletesStorage
  {
    void Add(IDeclaration declaration);

    bool Contains(IDeclaration declaration);
  }
}

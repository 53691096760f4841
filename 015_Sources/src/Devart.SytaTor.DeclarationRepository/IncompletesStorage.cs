namespace Devart.SytaTor.DeclarationRepository
{
  using System.Collections.Generic;

  public class IncompletesStorage : IIncompletesStorage
  {
    private readonly HashSet<IDeclaration> declarations = new HashSet<IDeclaration>();

    public void Add(IDeclaration declaration)
    {
      declarations.Add(declaration);
    }

    public bool Contains(IDeclaration declaration)
    {
      return declarations.Contains(declaration);
    }
  }
}

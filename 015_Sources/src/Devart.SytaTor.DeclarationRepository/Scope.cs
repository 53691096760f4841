namespace Devart.SytaTor.DeclarationRepository
{
  using System.Collections.Generic;

  public class Scope : IScope
  {
    public Scope(params IDeclaration[] declarations)
    {
      Declarations = new List<IDeclaration>(declarations);
    }

    public IList<IDeclaration> Declarations { get; }
  }
}

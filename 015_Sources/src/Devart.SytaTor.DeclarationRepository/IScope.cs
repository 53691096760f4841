namespace Devart.SytaTor.DeclarationRepository
{
  using System.Collections.Generic;

  public interface IScope
  {
    IList<IDeclaration> Declarations { get; }
  }
}

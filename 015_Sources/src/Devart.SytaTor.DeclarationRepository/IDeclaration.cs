namespace Devart.SytaTor.DeclarationRepository
{
  using System.Collections.Generic;
  using Devart.Shell.Common;

  public interface IDeclaration
  {
    BitSet Type { get; }

    string Name { get; }

    IDeclaration Parent { get; }

    IList<IDeclaration> Children { get; }

    DeclarationPriority Priority { get; }

    IDeclaration GetDatabase();

    IDeclaration TryGetServer();
  }
}

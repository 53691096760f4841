namespace Devart.SytaTor.SqlComplete.Core.Search
{
  using Devart.SytaTor.DeclarationRepository;

  public interface IDeclarationResolver
  {
    bool Resolve(IScope scope, IDeclaration declaration, IDefaultNameMap defaultNames, IIncompletesStorage incompletes);
  }
}

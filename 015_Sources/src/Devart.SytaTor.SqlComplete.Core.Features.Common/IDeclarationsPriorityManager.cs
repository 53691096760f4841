namespace Devart.SytaTor.SqlComplete.Core.Features.Common
{
  using Devart.SytaTor.DeclarationRepository;

  public interface IDeclarationsPriorityManager
  {
    DeclarationPriority GetPriority(IDeclaration declaration);
  }
}

namespace Devart.SytaTor.SqlComplete.Core.Features.Common
{
  using Devart.SytaTor.DeclarationRepository;

  public class DeclarationsPriorityManager : IDeclarationsPriorityManager
  {
    public DeclarationPriority GetPriority(IDeclaration declaration)
    {
      return declaration.Priority;
    }
  }
}

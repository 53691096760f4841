namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class CreateUserContext : CodeContext
  {
    public CreateUserContext(CodeContexts id)
      : base(id, DeclarationType.Login)
    {
    }
  }
}

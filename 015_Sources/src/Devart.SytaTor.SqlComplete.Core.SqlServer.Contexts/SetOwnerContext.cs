namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class SetOwnerContext : CodeContext
  {
    public SetOwnerContext(CodeContexts id)
      : base(id, DeclarationType.User | DeclarationType.Role | DeclarationType.Login)
    {
    }
  }
}

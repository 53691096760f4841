namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ServerRoleMemberContext : CodeContext
  {
    public ServerRoleMemberContext(CodeContexts id)
      : base(id, DeclarationType.Login)
    {
    }
  }
}

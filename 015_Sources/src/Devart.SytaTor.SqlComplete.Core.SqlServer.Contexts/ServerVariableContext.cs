namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ServerVariableContext : CodeContext
  {
    public ServerVariableContext(CodeContexts id)
      : base(id, DeclarationType.SystemVariable)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ModuleOptionContext : CodeContext
  {
    public ModuleOptionContext(CodeContexts id)
      : base(id, DeclarationType.User | DeclarationType.Login)
    {
    }
  }
}

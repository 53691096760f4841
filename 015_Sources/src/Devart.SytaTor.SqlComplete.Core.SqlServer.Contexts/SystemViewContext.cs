namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class SystemViewContext : CodeContext
  {
    public SystemViewContext(CodeContexts id)
      : base(id, DeclarationType.View | DeclarationType.Schema, DeclarationType.Schema)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class OverClauseContext : CodeContext
  {
    public OverClauseContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.Table | DeclarationType.View, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

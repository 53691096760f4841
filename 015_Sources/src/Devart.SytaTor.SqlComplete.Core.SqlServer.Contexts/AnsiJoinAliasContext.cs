namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class AnsiJoinAliasContext : CodeContext
  {
    public AnsiJoinAliasContext(CodeContexts id)
      : base(id, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class DefaultConstraintContext : CodeContext
  {
    public DefaultConstraintContext(CodeContexts id)
      : base(id, DeclarationType.Column, DeclarationType.Table, DeclarationType.Table)
    {
    }
  }
}

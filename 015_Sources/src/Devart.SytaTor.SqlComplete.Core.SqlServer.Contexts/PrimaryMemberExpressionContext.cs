namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class PrimaryMemberExpressionContext : CodeContext
  {
    public PrimaryMemberExpressionContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

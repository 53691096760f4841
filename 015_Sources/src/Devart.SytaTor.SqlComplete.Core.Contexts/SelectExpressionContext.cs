namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class SelectExpressionContext : CodeContext
  {
    public SelectExpressionContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.SystemVariable | DeclarationType.BuiltInFunction | DeclarationType.Function | DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.CteTable | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Table | DeclarationType.View | DeclarationType.Alias | DeclarationType.CteTable)
    {
    }
  }
}

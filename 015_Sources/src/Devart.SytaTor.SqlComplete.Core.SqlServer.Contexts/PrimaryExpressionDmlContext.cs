namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class PrimaryExpressionDmlContext : CodeContext
  {
    public PrimaryExpressionDmlContext(CodeContexts id)
      : base(id, DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Alias | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

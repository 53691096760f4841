namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class FunctionBodyExecuteContext : CodeContext
  {
    public FunctionBodyExecuteContext(CodeContexts id)
      : base(id, DeclarationType.Procedure | DeclarationType.Function | DeclarationType.Synonym | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ObjectExistsContext : CodeContext
  {
    public ObjectExistsContext(CodeContexts id)
      : base(id, DeclarationType.Table | DeclarationType.View | DeclarationType.Function | DeclarationType.TableValuedFunction | DeclarationType.Procedure | DeclarationType.Synonym | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

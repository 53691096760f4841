namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class SecurableContext : CodeContext
  {
    public SecurableContext(CodeContexts id)
      : base(id, DeclarationType.Table | DeclarationType.View | DeclarationType.Function | DeclarationType.TableValuedFunction | DeclarationType.Procedure | DeclarationType.Synonym | DeclarationType.Sequence | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

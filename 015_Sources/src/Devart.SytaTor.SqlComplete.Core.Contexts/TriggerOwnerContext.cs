namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class TriggerOwnerContext : CodeContext
  {
    public TriggerOwnerContext(CodeContexts id)
      : base(id, DeclarationType.Table | DeclarationType.View | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

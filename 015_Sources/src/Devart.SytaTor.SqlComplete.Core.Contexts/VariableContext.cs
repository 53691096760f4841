namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.SqlComplete;
  using Devart.SytaTor.DeclarationRepository;

  public class VariableContext : CodeContext
  {
    public VariableContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

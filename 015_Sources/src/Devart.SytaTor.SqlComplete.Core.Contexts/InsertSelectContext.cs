namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.SqlComplete;
  using Devart.SytaTor.DeclarationRepository;

  public class InsertSelectContext : CodeContext
  {
    public InsertSelectContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

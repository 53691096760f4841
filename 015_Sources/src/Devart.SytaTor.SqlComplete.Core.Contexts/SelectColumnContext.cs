namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class SelectColumnContext : CodeContext
  {
    public SelectColumnContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.BuiltInFunction | DeclarationType.BuiltInTableFunction | DeclarationType.Function | DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

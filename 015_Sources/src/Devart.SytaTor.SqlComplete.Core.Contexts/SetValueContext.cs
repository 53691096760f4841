namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class SetValueContext : CodeContext
  {
    public SetValueContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.BuiltInFunction | DeclarationType.Function | DeclarationType.Alias | DeclarationType.Table | DeclarationType.View, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

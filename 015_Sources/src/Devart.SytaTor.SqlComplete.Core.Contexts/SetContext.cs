namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class SetContext : CodeContext
  {
    public SetContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Alias | DeclarationType.Table | DeclarationType.View, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

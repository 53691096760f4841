namespace GnkG
{
  using Devart.SytaTor.SqlComplete;
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class dnGt : CodeContext
  {
    public dnGt(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

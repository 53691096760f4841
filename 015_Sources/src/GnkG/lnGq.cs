namespace GnkG
{
  using Devart.SytaTor.SqlComplete;
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class lnGq : CodeContext
  {
    public lnGq(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

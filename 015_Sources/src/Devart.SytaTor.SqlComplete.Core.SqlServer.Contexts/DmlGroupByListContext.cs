namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class DmlGroupByListContext : CodeContext
  {
    public DmlGroupByListContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.Table | DeclarationType.View, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class TableColumnContext : CodeContext
  {
    public TableColumnContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Table | DeclarationType.Database, DeclarationType.Table | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Table)
    {
    }
  }
}

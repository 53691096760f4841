namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class TableContext : CodeContext
  {
    public TableContext(CodeContexts id)
      : base(id, DeclarationType.Table | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

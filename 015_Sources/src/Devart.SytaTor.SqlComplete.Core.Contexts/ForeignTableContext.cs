namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class ForeignTableContext : CodeContext
  {
    public ForeignTableContext(CodeContexts id)
      : base(id, DeclarationType.Table | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class FulltextIndexContext : CodeContext
  {
    public FulltextIndexContext(CodeContexts id)
      : base(id, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

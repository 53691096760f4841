namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class DbccOptionContext : CodeContext
  {
    public DbccOptionContext(CodeContexts id)
      : base(id, DeclarationType.Table | DeclarationType.View | DeclarationType.Index | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class TableResultContext : CodeContext
  {
    public TableResultContext(CodeContexts id)
      : base(id, DeclarationType.Table | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

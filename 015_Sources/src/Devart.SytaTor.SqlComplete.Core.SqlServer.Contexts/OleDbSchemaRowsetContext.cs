namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class OleDbSchemaRowsetContext : CodeContext
  {
    public OleDbSchemaRowsetContext(CodeContexts id)
      : base(id, DeclarationType.SqlServerOleDbProvider)
    {
    }
  }
}

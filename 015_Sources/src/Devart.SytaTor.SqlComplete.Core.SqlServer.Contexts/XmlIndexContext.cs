namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class XmlIndexContext : CodeContext
  {
    public XmlIndexContext(CodeContexts id)
      : base(id, DeclarationType.Index, DeclarationType.Table | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Table)
    {
    }
  }
}

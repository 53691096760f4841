namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class XmlSchemaCollectionContext : CodeContext
  {
    public XmlSchemaCollectionContext(CodeContexts id)
      : base(id, DeclarationType.XmlSchemaCollection | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

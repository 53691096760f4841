namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class BaseTypeSchemaContext : CodeContext
  {
    public BaseTypeSchemaContext(CodeContexts id)
      : base(id, DeclarationType.SystemDataType | DeclarationType.Schema, DeclarationType.Database)
    {
    }
  }
}

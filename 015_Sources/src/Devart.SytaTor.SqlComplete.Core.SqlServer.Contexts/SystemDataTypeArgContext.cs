namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class SystemDataTypeArgContext : CodeContext
  {
    public SystemDataTypeArgContext(CodeContexts id)
      : base(id, DeclarationType.Collation)
    {
    }
  }
}

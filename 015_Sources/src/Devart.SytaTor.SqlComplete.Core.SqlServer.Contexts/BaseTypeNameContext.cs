namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class BaseTypeNameContext : CodeContext
  {
    public BaseTypeNameContext(CodeContexts id)
      : base(id, DeclarationType.SystemDataType | DeclarationType.UserDataType, DeclarationType.Schema)
    {
    }
  }
}

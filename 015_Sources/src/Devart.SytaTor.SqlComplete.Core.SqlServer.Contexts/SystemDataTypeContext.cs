namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class SystemDataTypeContext : CodeContext
  {
    public SystemDataTypeContext(CodeContexts id)
      : base(id, DeclarationType.SystemDataType, KeywordFilter.ExcludeDataType)
    {
    }
  }
}

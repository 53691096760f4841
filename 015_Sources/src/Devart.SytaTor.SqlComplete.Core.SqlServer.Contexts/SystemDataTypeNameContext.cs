namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class SystemDataTypeNameContext : CodeContext
  {
    public SystemDataTypeNameContext(CodeContexts id)
      : base(id, DeclarationType.SystemDataType | DeclarationType.UserDataType | DeclarationType.ClrDataType | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database, null, KeywordFilter.ExcludeDataType)
    {
    }
  }
}

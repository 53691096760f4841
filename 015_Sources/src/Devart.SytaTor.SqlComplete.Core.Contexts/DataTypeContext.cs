namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class DataTypeContext : CodeContext
  {
    public DataTypeContext(CodeContexts id)
      : base(id, DeclarationType.SystemDataType | DeclarationType.UserDataType | DeclarationType.UserTableType | DeclarationType.ClrDataType | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database, null, KeywordFilter.ExcludeDataType)
    {
    }
  }
}

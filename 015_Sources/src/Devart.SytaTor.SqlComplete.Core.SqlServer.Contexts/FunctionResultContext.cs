namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class FunctionResultContext : CodeContext
  {
    public FunctionResultContext(CodeContexts id)
      : base(id, DeclarationType.SystemDataType | DeclarationType.UserDataType | DeclarationType.UserTableType | DeclarationType.ClrDataType | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database, null, KeywordFilter.ExcludeDataType)
    {
    }
  }
}

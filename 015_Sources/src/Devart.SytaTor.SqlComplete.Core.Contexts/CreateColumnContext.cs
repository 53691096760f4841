namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class CreateColumnContext : CodeContext
  {
    public CreateColumnContext(CodeContexts id)
      : base(id, DeclarationType.SystemDataType | DeclarationType.UserDataType | DeclarationType.ClrDataType, KeywordFilter.ExcludeDataType)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class SuggestionListBodyContext : CodeContext
  {
    public SuggestionListBodyContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Variable | DeclarationType.Parameter)
    {
    }
  }
}

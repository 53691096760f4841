namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class DefaultValueContext : CodeContext
  {
    public DefaultValueContext(CodeContexts id)
      : base(id, DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.BuiltInFunction | DeclarationType.Function, KeywordFilter.ExcludeFunction)
    {
    }
  }
}

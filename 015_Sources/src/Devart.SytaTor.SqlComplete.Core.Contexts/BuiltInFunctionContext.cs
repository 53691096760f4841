namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class BuiltInFunctionContext : CodeContext
  {
    public BuiltInFunctionContext(CodeContexts id)
      : base(id, DeclarationType.BuiltInFunction, KeywordFilter.ExcludeFunction)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class ConstantExpressionContext : CodeContext
  {
    public ConstantExpressionContext(CodeContexts id)
      : base(id, DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.BuiltInFunction, KeywordFilter.ExcludeFunction)
    {
    }
  }
}

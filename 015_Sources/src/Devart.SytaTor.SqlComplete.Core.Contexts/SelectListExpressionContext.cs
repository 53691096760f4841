namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class SelectListExpressionContext : SelectExpressionContext
  {
    public SelectListExpressionContext(CodeContexts id)
      : base(id)
    {
    }
  }
}

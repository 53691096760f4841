namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class LabelReferenceContext : CodeContext
  {
    public LabelReferenceContext(CodeContexts id)
      : base(id, DeclarationType.Label)
    {
    }
  }
}

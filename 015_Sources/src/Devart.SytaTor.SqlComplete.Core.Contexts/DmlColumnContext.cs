namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class DmlColumnContext : CodeContext
  {
    public DmlColumnContext(CodeContexts id)
      : base(id, DeclarationType.Column, DeclarationType.Table | DeclarationType.View, DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

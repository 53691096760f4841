namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class CteContext : CodeContext
  {
    public CteContext(CodeContexts id)
      : base(id, DeclarationType.CteTable)
    {
    }
  }
}

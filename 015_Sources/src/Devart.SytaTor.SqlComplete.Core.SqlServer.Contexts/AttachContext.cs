namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class AttachContext : CodeContext
  {
    public AttachContext(CodeContexts id)
      : base(id, DeclarationType.Database)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ObjectTypesContext : CodeContext
  {
    public ObjectTypesContext(CodeContexts id)
      : base(id, DeclarationType.None)
    {
    }
  }
}

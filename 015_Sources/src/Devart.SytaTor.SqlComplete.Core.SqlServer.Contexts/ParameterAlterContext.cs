namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ParameterAlterContext : CodeContext
  {
    public ParameterAlterContext(CodeContexts id)
      : base(id, DeclarationType.Parameter)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ForeachVariableContext : CodeContext
  {
    public ForeachVariableContext(CodeContexts id)
      : base(id, DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.CursorVariable)
    {
    }
  }
}

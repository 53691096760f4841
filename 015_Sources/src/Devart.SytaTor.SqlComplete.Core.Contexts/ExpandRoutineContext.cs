namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class ExpandRoutineContext : CodeContext
  {
    public ExpandRoutineContext()
      : base(CodeContexts.ExpandRoutine, DeclarationType.Procedure | DeclarationType.TableValuedFunction | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

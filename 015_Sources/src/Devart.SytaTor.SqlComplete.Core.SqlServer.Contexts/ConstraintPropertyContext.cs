namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ConstraintPropertyContext : CodeContext
  {
    public ConstraintPropertyContext(CodeContexts id)
      : base(id, DeclarationType.CheckConstraint | DeclarationType.ForeignKey | DeclarationType.Index, DeclarationType.Table | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Table)
    {
    }
  }
}

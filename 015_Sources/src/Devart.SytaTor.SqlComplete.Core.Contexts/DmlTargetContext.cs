namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.Shell.Common;

  public class DmlTargetContext : CodeContext
  {
    public DmlTargetContext(CodeContexts id, BitSet types)
      : base(id, DeclarationType.Table | DeclarationType.View | DeclarationType.Variable | DeclarationType.Alias | DeclarationType.Database | types, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.Shell.Common;

  public class TableSourceContext : CodeContext
  {
    public TableSourceContext(CodeContexts id, BitSet types)
      : base(id, DeclarationType.Table | DeclarationType.View | DeclarationType.TableValuedFunction | DeclarationType.BuiltInTableFunction | DeclarationType.Synonym | DeclarationType.CteTable | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Database | types, DeclarationType.Schema | DeclarationType.Database | DeclarationType.LinkedServer | DeclarationType.Server)
    {
    }

    public override object Clone()
    {
      TableSourceContext context = new TableSourceContext(Id, null);
      CopyTo(context);
      return context;
    }
  }
}

namespace GnkG
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class JnGf : CodeContext
  {
    public JnGf(CodeContexts id)
      : base(id, DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.Variable | DeclarationType.Parameter
          | DeclarationType.Column | DeclarationType.Alias, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View)
    {
      ChangeTypes();
    }

    protected virtual void ChangeTypes()
    {
      AddType(DeclarationType.Schema | DeclarationType.Database, KeywordFilter.ExcludeDataType);
    }

    public override object Clone()
    {
      JnGf context = new JnGf(Id);
      CopyTo(context);
      return context;
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete;

  public class FunctionCallContext : CodeContext
  {
    public FunctionCallContext(CodeContexts id)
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
      FunctionCallContext context = new FunctionCallContext(Id);
      CopyTo(context);
      return context;
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using System.Drawing;

  public class ExpressionContext : CodeContext
  {
    public ExpressionContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.SystemVariable | DeclarationType.BuiltInFunction | DeclarationType.Function | DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View, KeywordFilter.ExcludeFunction)
    {
    }

    public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
    {
      if (declaration.Type == DeclarationType.Variable || declaration.Type == DeclarationType.Parameter)
        return IsVariableAllowed(declaration);
      return base.DeclarationFilterPredicate(declaration, syntaxContext, position);
    }

    protected virtual bool IsVariableAllowed(IDeclaration declaration)
    {
      return !TypesTree.IsTableSource(declaration);
    }
  }
}

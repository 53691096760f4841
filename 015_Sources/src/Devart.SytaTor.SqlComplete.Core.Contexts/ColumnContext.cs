namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class ColumnContext : CodeContext
  {
    public ColumnContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym)
    {
    }

    public static bool FilterColumns(IDeclaration declaration, ISyntaxContext syntaxContext)
    {
      if (declaration.Type != DeclarationType.Column || syntaxContext.SearchCriteria != null && syntaxContext.SearchCriteria.Count > 0)
        return true;
      IDeclaration parent = declaration.Parent;
      return parent != null && (parent.Type == DeclarationType.Alias || parent.Type == DeclarationType.CteTable
        || parent.Type == DeclarationType.DmlAlias || parent.Type == DeclarationType.UnnamedQuery);
    }
  }
}

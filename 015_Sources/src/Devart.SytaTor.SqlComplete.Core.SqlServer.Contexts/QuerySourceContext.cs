namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using System.Drawing;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class QuerySourceContext : CodeContext
  {
    public QuerySourceContext(CodeContexts id)
      : base(id, DeclarationType.Table | DeclarationType.View | DeclarationType.TableValuedFunction | DeclarationType.BuiltInTableFunction | DeclarationType.Synonym | DeclarationType.CteTable | DeclarationType.Variable | DeclarationType.Schema | DeclarationType.Database | DeclarationType.LinkedServer | DeclarationType.Server, DeclarationType.Schema | DeclarationType.Database | DeclarationType.LinkedServer | DeclarationType.Server)
    {
    }

    public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
    {
      return declaration.Type != DeclarationType.Variable || TypesTree.IsTableSource(declaration);
    }
  }
}

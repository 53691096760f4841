namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class ColumnListContext : CodeContext
  {
    public ColumnListContext(CodeContexts id)
      : base(id, DeclarationType.Column, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class GroupByContext : CodeContext
  {
    public GroupByContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Alias | DeclarationType.Table | DeclarationType.View | DeclarationType.CteTable, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Alias | DeclarationType.CteTable | DeclarationType.Table | DeclarationType.View)
    {
    }

    public int[] AllowedKeywords { get; set; }
  }
}

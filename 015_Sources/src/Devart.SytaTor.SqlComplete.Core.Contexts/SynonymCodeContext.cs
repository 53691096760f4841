namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using Devart.SytaTor.DeclarationRepository;

  public class SynonymCodeContext : CodeContext
  {
    public SynonymCodeContext(CodeContexts id)
      : base(id, DeclarationType.Synonym | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.Shell.Common;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ObjectTypeThirdStageContext : CodeContext
  {
    public ObjectTypeThirdStageContext(CodeContexts id, int allowedSmartTag, BitSet types)
      : base(id, types, DeclarationType.Schema | DeclarationType.Database)
    {
      SetProperty("AllowedSmartTag", allowedSmartTag);
    }
  }
}

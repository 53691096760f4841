namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.Shell.Common;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ObjectTypeSecondStageContext : CodeContext
  {
    public ObjectTypeSecondStageContext(CodeContexts id, int allowedSmartTag, BitSet types)
      : base(id, types | DeclarationType.Schema, DeclarationType.Database)
    {
      SetProperty("AllowedSmartTag", allowedSmartTag);
    }

    public ObjectTypeSecondStageContext(CodeContexts id, BitSet types)
      : this(id, 0, types)
    {
    }
  }
}

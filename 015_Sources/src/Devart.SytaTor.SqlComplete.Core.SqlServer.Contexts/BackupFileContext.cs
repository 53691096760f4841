namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class BackupFileContext : CodeContext
  {
    public BackupFileContext(CodeContexts id)
      : base(id, DeclarationType.FileGroup)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.Shell.Common;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class ObjectOwnerContext : CodeContext
  {
    public ObjectOwnerContext(CodeContexts id, BitSet types)
      : base(id, types)
    {
    }
  }
}

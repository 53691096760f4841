namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class LikeValueContext : CodeContext
  {
    public LikeValueContext(CodeContexts id)
      : base(id, DeclarationType.Column | DeclarationType.Variable | DeclarationType.Parameter, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View, DeclarationType.Alias | DeclarationType.Table | DeclarationType.View)
    {
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SyntaxContexts
{
  using System.Drawing;
  using Devart.SytaTor.LanguageService;
  using Devart.Shell.LanguageService;

  public class LookAheadComplexIdentifierState
  {
    protected readonly SqlSyntaxSchema syntaxSchema;

    public LookAheadComplexIdentifierState(SqlSyntaxSchema schema)
    {
      syntaxSchema = schema;
    }

    public MemberModifier GetMemberModifier(IToken token, RelativePosition position, Point point)
    {
      return MemberAccess(token, position, point);
    }

    protected virtual MemberModifier MemberAccess(IToken token, RelativePosition position, Point point)
    {
      return syntaxSchema.IsDot(token.Type) ? MemberModifier.Instance : MemberModifier.None;
    }
  }
}

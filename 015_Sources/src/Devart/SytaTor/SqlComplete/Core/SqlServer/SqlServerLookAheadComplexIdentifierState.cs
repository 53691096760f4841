/*
 * Treats a double-colon token as static member access while looking ahead through a complex
 * identifier, and leaves every other token to the base rule.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.LanguageService;
    using Devart.SytaTor.LanguageService.Lexer;
    using Devart.SytaTor.SqlComplete.Core.ContextDetection;
    using Devart.SytaTor.SqlComplete.Core.SyntaxContexts;
    using System.Drawing;
    using IToken = Devart.Shell.LanguageService.IToken;

    internal class SqlServerLookAheadComplexIdentifierState : LookAheadComplexIdentifierState
    {
        public SqlServerLookAheadComplexIdentifierState(SqlSyntaxSchema schema)
            : base(schema)
        {
        }

        protected override MemberModifier MemberAccess(IToken token, RelativePosition position, Point point)
        {
            // In T-SQL, :: calls a static method of a type, as in geography::Point.
            if (syntaxSchema.IsDoubleColon(token.Type))
            {
                return MemberModifier.Static;
            }

            return base.MemberAccess(token, position, point);
        }
    }
}

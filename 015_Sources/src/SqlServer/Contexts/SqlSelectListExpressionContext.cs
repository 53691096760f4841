/*
 * Select-list expression context that reports '=' as its only forbidden auto-commit character,
 * through an override of ForbiddenAutoCommitCharacters.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using System.Collections.Generic;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;

    internal class SqlSelectListExpressionContext : SelectListExpressionContext {
        private readonly List<char> forbiddenAutoCommitCharacters = new List<char>() { '=' };

        public SqlSelectListExpressionContext(CodeContexts codeContexts)
            : base(codeContexts) {
        }

        public override List<char> ForbiddenAutoCommitCharacters {
            get {
                // Returns the same list instance on every call, so a caller that changes the list
                // changes this context's list too.
                return this.forbiddenAutoCommitCharacters;
            }
        }
    }
}

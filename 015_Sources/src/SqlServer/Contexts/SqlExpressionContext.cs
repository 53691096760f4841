/*
 * Extends the base expression context with schemas and system variables.
 * SqlTableFunctionExpressionContext builds on this class and inherits both additions.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;

    internal class SqlExpressionContext : ExpressionContext {
        public SqlExpressionContext(CodeContexts codeContexts)
            : base(codeContexts) {
            this.AddType(DeclarationType.Schema | DeclarationType.SystemVariable);
        }
    }
}

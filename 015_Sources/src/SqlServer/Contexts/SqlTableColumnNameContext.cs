/*
 * Sets up a context for columns. It passes tables, views, schemas and databases as the second set
 * and tables and views as the third.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;

    internal class SqlTableColumnNameContext : CodeContext {
        public SqlTableColumnNameContext(CodeContexts codeContexts)
            : base(codeContexts, DeclarationType.Column, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database,
                  DeclarationType.Table | DeclarationType.View) {
        }
    }
}

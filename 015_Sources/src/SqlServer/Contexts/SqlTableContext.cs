/*
 * Extends the base table context so that schemas are added to the declaration types it accepts.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;

    internal class SqlTableContext : TableContext {
        public SqlTableContext(CodeContexts codeContexts)
            : base(codeContexts) {
            this.AddType(DeclarationType.Schema);
        }
    }
}

/*
 * Extends the base ORDER BY context so that column aliases are also offered, and sets the
 * AllowCheckColumns property to true.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;

    internal class SqlOrderByContext : OrderByContext {
        public SqlOrderByContext(CodeContexts codeContexts)
            : base(codeContexts) {
            this.AddType(DeclarationType.ColumnAlias);
            this.SetProperty("AllowCheckColumns", true);
        }
    }
}

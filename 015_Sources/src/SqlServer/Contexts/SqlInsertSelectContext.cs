/*
 * Extends the base insert-select context with built-in table functions. It sets two boolean flags
 * and an integer AllowedSmartTag value of 2.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;

    internal class SqlInsertSelectContext : InsertSelectContext {
        public SqlInsertSelectContext(CodeContexts codeContexts)
            : base(codeContexts) {
            this.AddType(DeclarationType.BuiltInTableFunction);
            this.SetProperty("AllowCheckGroupedColumnsOnly", true);
            this.SetProperty("IsInsertStatement", true);
            this.SetProperty("AllowedSmartTag", 2);
        }
    }
}

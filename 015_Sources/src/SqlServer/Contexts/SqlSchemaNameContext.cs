/*
 * Sets up a context by passing schemas, then databases, to the base constructor, and sets
 * DeclarationExpected to true.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;

    internal class SqlSchemaNameContext : CodeContext {
        public SqlSchemaNameContext(CodeContexts codeContexts)
            : base(codeContexts, DeclarationType.Schema, DeclarationType.Database) {
            this.SetProperty("DeclarationExpected", true);
        }
    }
}

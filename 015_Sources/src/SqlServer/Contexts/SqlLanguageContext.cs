/*
 * Sets up a context whose only declaration type is languages, and sets its NeedSortItems property
 * to true.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;

    internal class SqlLanguageContext : CodeContext {
        public SqlLanguageContext(CodeContexts codeContexts)
            : base(codeContexts, DeclarationType.Language) {
            this.SetProperty("NeedSortItems", true);
        }
    }
}

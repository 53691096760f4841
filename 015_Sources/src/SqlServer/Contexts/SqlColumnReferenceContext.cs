/*
 * Defines the completion context for column references. It hands the base constructor three
 * declaration-type sets and a keyword filter that excludes function keywords. The first set holds
 * columns, built-in functions and system variables.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;

    internal class SqlColumnReferenceContext : CodeContext {
        public SqlColumnReferenceContext(CodeContexts codeContexts)
            : base(codeContexts, DeclarationType.Column | DeclarationType.BuiltInFunction | DeclarationType.SystemVariable,
                  DeclarationType.Database | DeclarationType.Schema | DeclarationType.Table | DeclarationType.Variable | DeclarationType.Parameter,
                  DeclarationType.Table | DeclarationType.Variable | DeclarationType.Parameter, KeywordFilter.ExcludeFunction) {
            // Runs after the base constructor, so the flag is set on a context the base has
            // already built.
            this.SetProperty("ParameterInfoAllowed", true);
        }
    }
}

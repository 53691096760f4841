/*
 * Extends the base SET context with seven declaration types: CTE tables, schemas, linked servers,
 * servers, synonyms, change-source functions and table-valued functions. It turns on
 * ParameterInfoAllowed, MultiPartIdentifierProhibited and GroupColumnsByTables. Filtering is
 * handed entirely to ColumnContext.FilterColumns.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using System.Drawing;
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core;
    using Devart.SytaTor.SqlComplete.Core.Contexts;
    using Devart.SytaTor.SqlComplete.Core.Features;
    using Devart.SytaTor.SqlComplete.Core.Features.Common;
    using Devart.SytaTor.SqlComplete.Core.Features.ListMembers;
    using Devart.SytaTor.SqlComplete.Core.Syntax;
    using Devart.Shell.Common;

    internal class SqlSetContext : SetContext {
        public SqlSetContext(CodeContexts codeContexts)
            : base(codeContexts) {
            this.AddType(
                DeclarationType.CteTable |
                DeclarationType.Schema |
                DeclarationType.LinkedServer |
                DeclarationType.Server |
                DeclarationType.Synonym |
                DeclarationType.ChangeSourceFunction |
                DeclarationType.TableValuedFunction);
            this.SetProperty("ParameterInfoAllowed", true);
            this.SetProperty("MultiPartIdentifierProhibited", true);
            this.SetProperty("GroupColumnsByTables", true);
        }

        public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position) {
            // The base predicate and the caret position are not used. The decision rests only on
            // the declaration and the syntax context passed to FilterColumns.
            return ColumnContext.FilterColumns(declaration, syntaxContext);
        }
    }
}

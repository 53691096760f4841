/*
 * Extends the base SET value context with CLR data types, CTE tables, schemas, synonyms, linked
 * servers and servers, and sets GroupColumnsByTables. Filtering is handed entirely to
 * ColumnContext.FilterColumns.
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

    internal class SqlSetValueContext : SetValueContext {
        public SqlSetValueContext(CodeContexts codeContexts)
            : base(codeContexts) {
            this.AddType(
                DeclarationType.ClrDataType |
                DeclarationType.CteTable |
                DeclarationType.Schema |
                DeclarationType.Synonym |
                DeclarationType.LinkedServer |
                DeclarationType.Server);
            this.SetProperty("GroupColumnsByTables", true);
        }

        public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position) {
            // Replaces the base predicate outright, as SqlSetContext does. The caret position is
            // ignored and FilterColumns alone decides.
            return ColumnContext.FilterColumns(declaration, syntaxContext);
        }
    }
}

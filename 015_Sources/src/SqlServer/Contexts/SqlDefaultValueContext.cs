/*
 * Widens the base default-value context with more declaration types: columns, cursors, cursor
 * variables, cursor parameters, tables, views, table-valued functions and CLR data types.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core;
    using Devart.SytaTor.SqlComplete.Core.Contexts;
    using Devart.SytaTor.SqlComplete.Core.Features.Common;
    using Devart.SytaTor.SqlComplete.Core.Features.ListMembers;
    using Devart.Shell.Common;

    internal class SqlDefaultValueContext : DefaultValueContext {
        public SqlDefaultValueContext(CodeContexts codeContexts)
            : base(codeContexts) {
            // The flags are OR-ed into one value, so this single AddType call registers all eight
            // types at once.
            this.AddType(
                DeclarationType.Column |
                DeclarationType.Cursor |
                DeclarationType.CursorVariable |
                DeclarationType.CursorParameter |
                DeclarationType.Table |
                DeclarationType.View |
                DeclarationType.TableValuedFunction |
                DeclarationType.ClrDataType);
        }
    }
}

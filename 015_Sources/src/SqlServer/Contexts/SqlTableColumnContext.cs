/*
 * Extends the base table-column context with columns plus type sets covering views, variables,
 * parameters, schemas and user table types. It filters variables and parameters by whether the
 * shared types tree treats them as table sources.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using System.Drawing;
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;
    using Devart.SytaTor.SqlComplete.Core.Features;
    using Devart.SytaTor.SqlComplete.Core.Features.Common;
    using Devart.SytaTor.SqlComplete.Core.Syntax;

    internal class SqlTableColumnContext : TableColumnContext {
        public SqlTableColumnContext(CodeContexts codeContexts)
            : base(codeContexts) {
            // Takes five arguments: columns first, then three shrinking sets of five, four and one
            // types, each including UserTableType, and null last.
            this.AddType(DeclarationType.Column, DeclarationType.View | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Schema | DeclarationType.UserTableType, DeclarationType.View | DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.UserTableType, DeclarationType.UserTableType, null);
        }

        public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position) {
            if (declaration.Type == DeclarationType.Variable || declaration.Type == DeclarationType.Parameter) {
                // Variables and parameters never reach the base filter; the IsTableSource result
                // is final for them.
                return CodeContext.TypesTree.IsTableSource(declaration);
            }

            return base.DeclarationFilterPredicate(declaration, syntaxContext, position);
        }
    }
}

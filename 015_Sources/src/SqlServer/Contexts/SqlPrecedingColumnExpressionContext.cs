/*
 * Expression context that adds schemas, linked servers, servers and system variables, and filters
 * columns by position. A column tied to a ReferenceDeclaration is kept only when that reference
 * reports a negative relative position for the caret. Other declarations go to the base filter.
 * Every variable is allowed.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using System;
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

    internal class SqlPrecedingColumnExpressionContext : ExpressionContext {
        public SqlPrecedingColumnExpressionContext(CodeContexts codeContexts)
            : base(codeContexts) {
            this.AddType(DeclarationType.Schema | DeclarationType.LinkedServer | DeclarationType.Server | DeclarationType.SystemVariable);
        }

        public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position) {
            if (declaration.Type == DeclarationType.Column) {
                ReferenceDeclaration parent;

                // The declaration itself is tried as the reference first, then its parent. A
                // negative result keeps the column and zero or above rejects it; either way the
                // base filter is not consulted. A column with neither falls through to the base
                // filter.
                if ((parent = declaration as ReferenceDeclaration) != null || (parent = declaration.Parent as ReferenceDeclaration) != null) {
                    return parent.GetRelativePos(position) < 0;
                }
            }

            return base.DeclarationFilterPredicate(declaration, syntaxContext, position);
        }

        /// <summary>
        /// Overrides the base check so that no variable declaration is excluded by this test.
        /// </summary>
        protected override bool IsVariableAllowed(IDeclaration declaration) {
            return true;
        }
    }
}

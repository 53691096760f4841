/*
 * Adjusts the base function-call context. The constructor calls ChangeTypes, which adds servers,
 * schemas and linked servers together with a keyword predicate, and it turns on parameter info.
 * DeclarationFilterPredicate lets variables and parameters whose data type is named xml through
 * before the base filter runs. Clone builds a new instance and copies the state across with
 * CopyTo.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core;
    using Devart.SytaTor.SqlComplete.Core.Contexts;
    using Devart.SytaTor.SqlComplete.Core.Features.Common;
    using Devart.SytaTor.SqlComplete.Core.Features.ListMembers;
    using Devart.Shell.Common;

    internal class SqlFunctionCallContext : FunctionCallContext {
        public SqlFunctionCallContext(CodeContexts codeContexts)
            : base(codeContexts) {
            this.ChangeTypes();
            this.SetProperty("ParameterInfoAllowed", true);
        }

        private bool IsAllowedFunctionKeyword(KeywordItem keyword) {
            // Keeps function keywords other than UPDATE. The != test is ordinal and
            // case-sensitive, so keyword text "update" in lower case would still pass.
            return keyword.IsFunction && keyword.Text != "UPDATE";
        }

        public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position) {
            if (declaration.Type == DeclarationType.Variable || declaration.Type == DeclarationType.Parameter) {
                // An xml-typed variable or parameter is accepted at once and skips the base
                // filter. Any other variable or parameter still goes through the base filter.
                if (this.IsXmlTyped(declaration as ITypedDeclaration)) {
                    return true;
                }
            }

            return base.DeclarationFilterPredicate(declaration, syntaxContext, position);
        }

        public override object Clone() {
            SqlFunctionCallContext context = new SqlFunctionCallContext(this.Id);
            this.CopyTo(context);
            return context;
        }

        protected override void ChangeTypes() {
            // IsAllowedFunctionKeyword is passed as the keyword predicate that goes with these
            // added types.
            this.AddType(DeclarationType.Server | DeclarationType.Schema | DeclarationType.LinkedServer, this.IsAllowedFunctionKeyword);
        }

        private bool IsXmlTyped(ITypedDeclaration declaration) {
            // Returns false for a null declaration and for a missing DataTypeInfo. A null
            // declaration is what the as-cast gives for any declaration that is not an
            // ITypedDeclaration. The name match ignores case, so "XML" and "Xml" both count.
            return declaration != null && declaration.DataTypeInfo != null && string.Equals(declaration.DataTypeInfo.Name, "xml", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}

/*
 * Variable context whose filter switches mode once it meets a table-valued function. Before that,
 * declarations the base approves are kept unless they are parameters, variables or system
 * variables. Once such a function has been seen, only those three kinds are kept; it may be
 * reached directly, through a synonym or through a column prefix. The flag lives in the instance,
 * CopyTo carries it over, and nothing here resets it, so the order of filtering matters.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
    using System.Drawing;
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;
    using Devart.Shell.Common;

    internal class SqlVariableContext : VariableContext {
        /// <summary>
        /// Set to true the first time the filter sees a table-valued function, and left true
        /// afterwards.
        /// </summary>
        private bool tableValuedFunctionFound;

        public SqlVariableContext(CodeContexts codeContexts)
            : base(codeContexts) {
            this.AddType(DeclarationType.Parameter | DeclarationType.Variable | DeclarationType.SystemVariable, KeywordFilter.ExcludeFunction);
            this.SetProperty("ParameterInfoAllowed", true);
        }

        public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position) {
            if (this.IsTableValuedFunction(declaration)) {
                // The function itself is never listed; it only switches the mode for later calls.
                this.tableValuedFunctionFound = true;
                return false;
            }

            if (!base.DeclarationFilterPredicate(declaration, syntaxContext, position)) {
                return false;
            }

            bool decl = declaration.Type == DeclarationType.Parameter || declaration.Type == DeclarationType.Variable ||
                declaration.Type == DeclarationType.SystemVariable;

            // Example: before any table-valued function, a column the base approves passes and @x
            // is dropped; afterwards @x passes and that column is dropped.
            if (!this.tableValuedFunctionFound) {
                return !decl;
            }
            return decl;
        }

        private bool IsTableValuedFunction(IDeclaration declaration) {
            BitSet type = declaration.Type;

            // A column prefix must be a ReferenceDeclaration, because the direct cast throws
            // otherwise. When its target is null, the prefix keeps its own type.
            if (declaration.Type == DeclarationType.ColumnPrefix) {
                ReferenceDeclaration d = (ReferenceDeclaration)declaration;

                if (d.ReferencedDeclaration != null) {
                    if (d.ReferencedDeclaration.Type == DeclarationType.Synonym) {
                        // A synonym target is followed one more step, so a prefix naming a synonym
                        // of a table-valued function counts as one.
                        type = ((ReferenceDeclaration)d.ReferencedDeclaration).ReferencedDeclaration.Type;
                    }
                    else {
                        type = d.ReferencedDeclaration.Type;
                    }
                }
            }
            else if (declaration.Type == DeclarationType.Synonym) {
                type = ((ReferenceDeclaration)declaration).ReferencedType;
            }

            return type == DeclarationType.TableValuedFunction;
        }

        protected override void CopyTo(CodeContext codeContext) {
            ((SqlVariableContext)codeContext).tableValuedFunctionFound = this.tableValuedFunctionFound;
            base.CopyTo(codeContext);
        }
    }
}

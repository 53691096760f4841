/*
 * Searches declaration members with SQL Server filtering. It removes virtual declarations
 * explicitly, drops mapped table-valued functions, and skips low-priority matches on nodes that
 * accept any object type.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
    using System;
    using System.Collections.Generic;
    using Devart.SytaTor;
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Search;
    using Devart.Shell;
    using Devart.Shell.Common;

    internal class SqlServerDeclarationMembersSearchStrategy : DeclarationMembersSearchStrategy
    {
        /// <summary>
        /// True when the syntax context's search criteria are null or empty.
        /// </summary>
        private bool hasNoSearchCriteria;

        public SqlServerDeclarationMembersSearchStrategy(IIocContainer container, SearchStrategyParameters parameters)
            : base(container, parameters)
        {
            this.hasNoSearchCriteria = parameters.SyntaxContext.SearchCriteria == null || parameters.SyntaxContext.SearchCriteria.Count == 0;
        }

        /// <summary>
        /// Automatic virtual-owner filtering in the base class is switched off. SearchInternal runs
        /// FilterVirtualDeclarations itself after the base search.
        /// </summary>
        protected override bool AutoFilterVirtualOwners => false;

        protected override IList<IDeclaration> SearchInternal(IList<IScope> scopes, IIncompletesStorage incompletes)
        {
            // The cast requires the base search to return a List<IDeclaration>. Any other IList
            // implementation throws InvalidCastException.
            var result = (List<IDeclaration>)base.SearchInternal(scopes, incompletes);
            base.FilterVirtualDeclarations(result, incompletes);
            result.RemoveAll(declaration => declaration.Type == DeclarationType.MappedTableValuedFunction);
            return result;
        }

        protected override bool SkipNodeMatch(SearchTreeNode node, IDeclaration declaration)
        {
            // A null node leaves the decision to base. Otherwise a lowest-priority declaration is
            // skipped under a node that matches any object type.
            return base.SkipNodeMatch(node, declaration) || (node != null && node.IsAnyObjectOfType && declaration.Priority == DeclarationPriority.Lowest);
        }
    }
}

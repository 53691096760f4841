/*
 * Keeps the local owners for SQL Server searches. It hides an alias whose name repeats another
 * alias, and in join conditions it adds the non-default schemas of table-source owners. Hidden
 * aliases live in a lazily created list that Clone does not carry over.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
    using System.Collections.Generic;
    using System.Linq;
    using Devart.SytaTor;
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.DeclarationRepository.SqlServer;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;
    using Devart.SytaTor.SqlComplete.Core.Search;
    using Devart.Shell;

    internal class SqlServerLocalOwners : LocalOwners
    {
        private readonly IServerTypesTree serverTypesTree;
        /// <summary>
        /// Null means no owner is hidden. The list is created on first use by HideOwner.
        /// </summary>
        private IList<IDeclaration> hiddenOwners;
        public SqlServerLocalOwners(IIocContainer container)
            : base(container)
        {
            this.serverTypesTree = container.Resolve<IServerTypesTree>();
        }

        /// <summary>
        /// Only serverTypesTree is copied, so a clone starts with no hidden owners.
        /// </summary>
        private SqlServerLocalOwners(SqlServerLocalOwners source)
            : base(source)
        {
            this.serverTypesTree = source.serverTypesTree;
        }

        public override object Clone()
        {
            return new SqlServerLocalOwners(this);
        }

        public override bool IsHidden(IDeclaration declaration)
        {
            return this.hiddenOwners != null && this.hiddenOwners.Contains(declaration);
        }

        public override void UpdateLocalOwnersDependentOnContext(SearchStrategyParameters parameters)
        {
            // This applies only in a join-condition context, and only once a name has been
            // entered.
            if (base.ScopeOwners != null && parameters.CodeContext is JoinConditionContext && parameters.EnteredName.Any())
            {
                // ToList takes a snapshot, so owners added in the loop are not enumerated. A
                // schema is added only when it is not a default owner and not already present.
                foreach (var owner in base.ScopeOwners.Where(this.IsTableSource).ToList())
                {
                    var parent = owner.Parent;
                    if (parent != null && parent.Type == DeclarationType.Schema && !parameters.DefaultOwners.IsDefaultOwner(parent.Type, parent.Name)
                        && !base.Contains(parent))
                    {
                        base.Add(parent, 0);
                    }
                }
            }
        }

        protected override void AddCorrelatedOwner(IDeclaration owner)
        {
            // A new alias is hidden when a different alias with the same case-sensitive name is
            // already held. It is still passed to base either way.
            if (!base.IsEmpty && owner.Type == DeclarationType.Alias)
            {
                foreach (var existing in base.GetAllOwners())
                {
                    if (existing.Type == owner.Type && !ReferenceEquals(existing, owner) && existing.Name == owner.Name)
                    {
                        this.HideOwner(owner);
                        break;
                    }
                }
            }

            base.AddCorrelatedOwner(owner);
        }

        private void HideOwner(IDeclaration owner)
        {
            if (this.hiddenOwners == null)
            {
                this.hiddenOwners = new List<IDeclaration>(1);
            }

            this.hiddenOwners.Add(owner);
        }

        private bool IsTableSource(IDeclaration declaration)
        {
            return this.serverTypesTree.TableSourceTypes.Contains(declaration.Type);
        }
    }
}

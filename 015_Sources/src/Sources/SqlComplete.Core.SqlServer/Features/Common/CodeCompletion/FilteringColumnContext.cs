/*
 * Column-list context that adds columns and aliases under table sources and groups columns by
 * table. When there are no search criteria, it narrows columns to those of unnamed queries.
 */
using System.Drawing;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class FilteringColumnContext : ColumnListContext
	{
		#region .ctor

		public FilteringColumnContext(CodeContexts id)
			: base(id)
		{
			AddType(DeclarationType.Column | DeclarationType.Alias, null, null,
					   CodeContext.TypesTree.TableSourceTypes);
			SetProperty("GroupColumnsByTables", true);
		}

		#endregion

		#region methods

		public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
		{
			if (syntaxContext.SearchCriteria == null || syntaxContext.SearchCriteria.Count == 0)
			{
				// Example with empty or null SearchCriteria: a column whose parent is a table is
				// rejected and a column of an unnamed query is kept. A parentless column or any
				// other declaration passes without the base filter.
				if ((declaration.Type == DeclarationType.Column || declaration.Type == DeclarationType.ColumnKeyword) && declaration.Parent != null)
				{
					return declaration.Parent.Type == DeclarationType.UnnamedQuery;
				}

				return true;
			}
			return base.DeclarationFilterPredicate(declaration, syntaxContext, position);
		}

		#endregion
	}
}

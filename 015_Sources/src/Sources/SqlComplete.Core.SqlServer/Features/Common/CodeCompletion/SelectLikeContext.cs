/*
 * Completion context offering aliases, columns, column keywords, tables, views, synonyms, table
 * functions, schemas and databases, with table source types as the last set.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class SelectLikeContext : CodeContext
	{
		#region .ctor

		public SelectLikeContext(CodeContexts id) : base(id,
			DeclarationType.Alias | 
			DeclarationType.Column | 
			DeclarationType.ColumnKeyword | 
			DeclarationType.Table | 
			DeclarationType.View |
			DeclarationType.Synonym | 
			DeclarationType.TableValuedFunction | 
			DeclarationType.Schema | 
			DeclarationType.Database,
			null,
			CodeContext.TypesTree.TableSourceTypes
			)
		{
		}
		#endregion
	}
}

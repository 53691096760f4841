/*
 * Index completion context offering indexes, tables, views, schemas and databases, with tables and
 * views given as the last type set.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class IndexContext : CodeContext
	{
		#region .ctor

		public IndexContext(CodeContexts id)
			: base(id
				   , DeclarationType.Index | DeclarationType.Table | DeclarationType.View
				   | DeclarationType.Schema | DeclarationType.Database
				   , null
				   , DeclarationType.Table | DeclarationType.View)
		{
		}

		#endregion
	}
}

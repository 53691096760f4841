/*
 * Property completion context. By default it offers tables, views, routines, synonyms and queues,
 * with database and schema as the second type set. The other constructor takes its types from the
 * caller only.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.Shell.Common;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class PropertyContext : CodeContext
	{
		private static readonly BitSet PropertyOwnerTypes = DeclarationType.Table |
															DeclarationType.View |
															DeclarationType.Procedure |
															DeclarationType.Function |
															DeclarationType.TableValuedFunction |
															DeclarationType.Synonym |
															DeclarationType.Queue;

		public PropertyContext(CodeContexts id)
			: base(id, PropertyOwnerTypes, DeclarationType.Database | DeclarationType.Schema)
		{
		}

		public PropertyContext(CodeContexts id, BitSet types)
			: base(id, types)
		{
		}
	}
}

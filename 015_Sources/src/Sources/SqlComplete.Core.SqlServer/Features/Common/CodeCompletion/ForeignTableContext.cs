/*
 * SQL Server foreign table context that adds schemas to the inherited offered types.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class ForeignTableContext : Core.Contexts.ForeignTableContext
	{
		public ForeignTableContext(CodeContexts id)
			: base(id)
		{
			AddType(DeclarationType.Schema);
		}
	}
}

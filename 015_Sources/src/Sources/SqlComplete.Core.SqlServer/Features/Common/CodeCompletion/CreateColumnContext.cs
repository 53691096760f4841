/*
 * SQL Server column-definition context that also offers schemas and synonyms.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class CreateColumnContext : Core.Contexts.CreateColumnContext
	{
		public CreateColumnContext(CodeContexts id)
			: base(id)
		{
			AddType(DeclarationType.Schema | DeclarationType.Synonym);
		}
	}
}

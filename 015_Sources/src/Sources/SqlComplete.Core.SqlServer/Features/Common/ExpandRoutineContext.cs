/*
 * Routine expansion context that adds synonyms and functions to the inherited allowed types.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	public class SqlExpandRoutineContext : ExpandRoutineContext
	{
		public SqlExpandRoutineContext()
		{
			AddType(DeclarationType.Synonym | DeclarationType.Function);
		}
	}
}

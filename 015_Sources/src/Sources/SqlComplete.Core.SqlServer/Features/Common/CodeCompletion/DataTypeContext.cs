/*
 * SQL Server data type context that removes user table types from the inherited offered types.
 */
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class DataTypeContext : Core.Contexts.DataTypeContext
	{
		public DataTypeContext(CodeContexts id)
			: base(id)
		{
			RemoveTypes(Devart.SytaTor.DeclarationRepository.DeclarationType.UserTableType);
		}
	}
}

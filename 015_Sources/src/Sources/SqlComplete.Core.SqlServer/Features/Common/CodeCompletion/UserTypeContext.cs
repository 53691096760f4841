/*
 * Context offering user table types, user data types, CLR data types and schemas, with Database as
 * the second type set.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class UserTypeContext : CodeContext
	{
		public UserTypeContext(CodeContexts id)
			: base(id,
				   DeclarationType.UserTableType |
				   DeclarationType.UserDataType |
				   DeclarationType.ClrDataType |
				   DeclarationType.Schema,
				   DeclarationType.Database)
		{
		}
	}
}

/*
 * Select-expression context for column aliases that sets DeclarationExpected to false.
 */
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class ColumnAliasContext : SelectExpressionContext
	{
		#region .ctor

		public ColumnAliasContext(CodeContexts id)
			: base(id)
		{
			SetProperty("DeclarationExpected", false);
		}
		#endregion
	}
}

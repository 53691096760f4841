/*
 * Builds on SqlExpressionContext, keeping its schema and system-variable additions and adding
 * table-valued functions.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
	using Devart.SytaTor.DeclarationRepository;
	using Devart.SytaTor.SqlComplete;

	internal class SqlTableFunctionExpressionContext : SqlExpressionContext {
		public SqlTableFunctionExpressionContext(CodeContexts codeContexts)
			: base(codeContexts) {
			this.AddType(DeclarationType.TableValuedFunction);
		}
	}
}

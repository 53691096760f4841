/*
 * Column context for insert statements that adds CTEs, schemas, servers and column keywords and
 * turns on column checks. Each candidate must pass the shared column filter before the inherited
 * one.
 */
using System.Drawing;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class DmlColumnContext : Core.Contexts.DmlColumnContext
	{
		#region .ctor

		public DmlColumnContext(CodeContexts id)
			: base(id)
		{
			AddType(DeclarationType.CteTable
					| DeclarationType.Schema
					| DeclarationType.LinkedServer
					| DeclarationType.Server
					| DeclarationType.ColumnKeyword);

			SetProperty("AllowCheckColumns", true);
			SetProperty("IsInsertStatement", true);
		}

		#endregion

		#region overrides

		public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
		{
			// The && short-circuits: when FilterColumns rejects a declaration, the base filter is
			// not called.
			return Core.Contexts.ColumnContext.FilterColumns(declaration, syntaxContext) && base.DeclarationFilterPredicate(declaration, syntaxContext, position);
		}

		#endregion
	}
}

/*
 * Table reference context offering CTEs, aliases, tables, views, table functions, synonyms,
 * schemas, databases and servers, with parameter info and a fixed smart tag. Variables and
 * parameters are offered only when they are table sources.
 */
using System.Drawing;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class TableReferenceContext : CodeContext
	{
		#region .ctor

		public TableReferenceContext(CodeContexts id) : base(id,
			DeclarationType.CteTable |
			DeclarationType.Alias |
			DeclarationType.Variable |
			DeclarationType.Parameter |
			DeclarationType.Table |
			DeclarationType.View |
			DeclarationType.TableValuedFunction |
			DeclarationType.BuiltInTableFunction |
			DeclarationType.Synonym |
			DeclarationType.Variable |
			DeclarationType.Schema |
			DeclarationType.Database |
			DeclarationType.LinkedServer |
			DeclarationType.Server)
		{
			SetProperty("ParameterInfoAllowed", true);
			SetProperty("AllowedSmartTag", 3);
		}

		#endregion

		#region overrides

		public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
		{
			// Variables and parameters are decided only by TypesTree.IsTableSource; the base
			// filter never sees them.
			if (declaration.Type == DeclarationType.Variable || declaration.Type == DeclarationType.Parameter)
				return CodeContext.TypesTree.IsTableSource(declaration);

			return base.DeclarationFilterPredicate(declaration, syntaxContext, position);
		}

		#endregion
	}
}

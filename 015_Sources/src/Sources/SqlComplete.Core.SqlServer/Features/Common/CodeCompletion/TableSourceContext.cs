/*
 * SQL Server table source context that adds schemas and servers and removes table-valued and
 * built-in table functions. Variables and parameters are offered only when they are table sources.
 */
using System.Drawing;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class TableSourceContext : Core.Contexts.TableSourceContext
	{
		#region .ctor

		public TableSourceContext(CodeContexts id)
			: base(id, null)
		{
			// ChangeTypes is virtual, so an override in a subclass runs here, before that
			// subclass's own constructor body.
			ChangeTypes();
		}

		#endregion

		#region overrides

		public override object Clone()
		{
			// The clone runs the constructor again, and so ChangeTypes, before CopyTo copies this
			// instance's state over.
			var context = new TableSourceContext(Id);
			this.CopyTo(context);
			return context;
		}

		public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
		{
			// Variables and parameters bypass the base filter and depend only on IsTableSource.
			if (declaration.Type == DeclarationType.Variable || declaration.Type == DeclarationType.Parameter)
				return CodeContext.TypesTree.IsTableSource(declaration);

			return base.DeclarationFilterPredicate(declaration, syntaxContext, position);
		}

		#endregion

		#region methods

		protected virtual void ChangeTypes()
		{
			AddType(DeclarationType.Schema | DeclarationType.LinkedServer | DeclarationType.Server);
			RemoveTypes(DeclarationType.TableValuedFunction | DeclarationType.BuiltInTableFunction);
		}

		#endregion
	}
}

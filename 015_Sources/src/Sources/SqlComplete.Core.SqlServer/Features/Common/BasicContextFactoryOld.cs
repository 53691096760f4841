/*
 * Holds two completion contexts. One offers variables, output parameters, schemas and databases
 * for a qualified type source. The other serves CREATE routine statements, with the smart tag and
 * allowed types set by the caller and automatic parentheses suppressed.
 */
using System.Drawing;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.Shell.Common;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	internal class QualifiedTypeSource : CodeContext
	{
		private static readonly BitSet qualifiedTablesSource = DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Table |
															   DeclarationType.Schema | DeclarationType.Database;
		
		public QualifiedTypeSource(CodeContexts id)
			: base(id, qualifiedTablesSource)
		{
		}

		public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
		{
			// Tables are in the allowed set but are always rejected here. The base filter is never
			// called, so any declaration other than a table or a non-output parameter passes.
			if (declaration.Type == DeclarationType.Table)
				return false;

			if (declaration.Type == DeclarationType.Parameter)
			{
				var p = (ParameterDeclaration) declaration;
				if (p.Direction != System.Data.ParameterDirection.Output)
					return false;
			}

			return true;
		}
	}

	internal class CreateRoutineContext : CodeContext
	{
		public CreateRoutineContext(CodeContexts id, int allowedSmartTag, BitSet allowedTypes)
			: base(id, DeclarationType.Schema, DeclarationType.Database)
		{
			// Caller types are added on top of Schema, with Database given to the base as the
			// second type set.
			AddType(allowedTypes);

			SetProperty("AllowedSmartTag", allowedSmartTag);

			SetProperty("AutoParenthesesSuppressed", true);
		}

		/// <summary>
		/// Same as the main constructor with AllowedSmartTag 0.
		/// </summary>
		public CreateRoutineContext(CodeContexts id, BitSet allowedTypes)
			: this(id, 0, allowedTypes)
		{
		}

		public override object Clone()
		{
			// Same clone pattern: the id and smart tag come from this instance, no types are
			// passed, and CopyTo carries the rest.
			var context = new CreateRoutineContext(Id, GetProperty<int>("AllowedSmartTag"), null);
			CopyTo(context);

			return context;
		}
	}
}

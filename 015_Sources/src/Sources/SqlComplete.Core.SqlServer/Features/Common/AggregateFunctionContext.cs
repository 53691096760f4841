/*
 * Narrows the built-in function context to aggregates: a function declaration whose Category is
 * not "Aggregate" (compared ignoring case) is rejected before the inherited filter runs.
 */
using System;
using System.Drawing;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	public class AggregateFunctionContext : BuiltInFunctionContext
	{
		public AggregateFunctionContext(CodeContexts id)
			: base(id)
		{
		}

		public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
		{
			var function = declaration as FunctionDeclaration;
			// Declarations that are not functions skip this check, so the base rules alone decide
			// them.
			if(function != null && !string.Equals(function.Category, "Aggregate", StringComparison.InvariantCultureIgnoreCase))
				return false;

			return base.DeclarationFilterPredicate(declaration, syntaxContext, position);
		}
	}
}

/*
 * Column expression context that offers columns of table sources and aliases, allows local owner
 * names, and keeps only columns usable as xml.
 */
using System;
using System.Drawing;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class XmlColumnContext : ColumnExpressionContext
	{
		#region .ctor

		public XmlColumnContext(CodeContexts id)
			: base(id)
		{
			AddType(DeclarationType.Column, null, null,
					   CodeContext.TypesTree.TableSourceTypes | DeclarationType.Alias);
			SetProperty("AllowLocalOwnerNameType", true);
		}

		#endregion

		#region overrides

		public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
		{
			// For columns with known type info, only those whose type name is "xml" (any case)
			// pass. A reference column without type info passes only when GetRelativePos(position)
			// is negative. Other declarations go to the base filter.
			if (declaration.Type == DeclarationType.Column)
			{
				var typedDeclaration = declaration as TypedDeclaration;
				if (typedDeclaration != null && typedDeclaration.DataTypeInfo != null)
					return string.Equals(typedDeclaration.DataTypeInfo.Name, "xml", StringComparison.InvariantCultureIgnoreCase);

				var reference = declaration as ReferenceDeclaration;
				if (reference != null)
					return reference.GetRelativePos(position) < 0;
			}
			return base.DeclarationFilterPredicate(declaration, syntaxContext, position);
		}

		public override object Clone()
		{
			// The clone is rebuilt through the constructor, then CopyTo copies state.
			var context = new XmlColumnContext(Id);
			this.CopyTo(context);
			return context;
		}

		#endregion
	}
}

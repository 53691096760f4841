/*
 * A system-data-type completion context whose filter rejects six named types, such as XML and
 * GEOGRAPHY, and accepts every other declaration.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts {
	using System.Drawing;
	using Devart.SytaTor.DeclarationRepository;
	using Devart.SytaTor.SqlComplete;
	using Devart.SytaTor.SqlComplete.Core.Contexts;

	public class SqlSystemDataTypeContextLimited : CodeContext {
		public SqlSystemDataTypeContextLimited(CodeContexts id) : base(id, DeclarationType.SystemDataType, KeywordFilter.ExcludeDataType) {
		}

		public override bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position) {
			string name = declaration.Name;

			// String equality here is ordinal and case-sensitive, so a declaration named "xml"
			// would still pass.
			if (name == "GEOGRAPHY" ||
				name == "GEOMETRY" ||
				name == "HIERARCHYID" ||
				name == "SYSNAME" ||
				name == "TIMESTAMP" ||
				name == "XML"
				) {
				return false;
			}

			return true;
		}
	}
}

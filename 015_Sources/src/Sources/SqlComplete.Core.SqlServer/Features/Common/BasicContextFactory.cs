/*
 * Declares two completion contexts: one for members under a table, reached through database,
 * schema and table parents, with reference analysis switched off; and one for ALTER routines,
 * which reuses the CREATE routine setup and sets CreateOrAlter.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.Shell.Common;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	internal class TableChildContext : CodeContext
	{
		private static readonly BitSet TableParentTypes = DeclarationType.Database |
														  DeclarationType.Schema |
														  DeclarationType.Table;

		public TableChildContext(CodeContexts id, BitSet types)
			: base(id, types, TableParentTypes, DeclarationType.Table)
		{
			SetProperty("AnalyzeReference", false);
		}
	}

	internal class AlterRoutineContext : CreateRoutineContext
	{
		public AlterRoutineContext(CodeContexts id, int allowedSmartTag, BitSet allowedTypes)
			: base(id, allowedSmartTag, allowedTypes)
		{
			SetProperty("CreateOrAlter", true);
		}

		public override object Clone()
		{
			// Rebuilds the clone from the id and the stored AllowedSmartTag with no allowed types,
			// then CopyTo copies this instance's state onto it.
			var context = new AlterRoutineContext(Id, GetProperty<int>("AllowedSmartTag"), null);
			this.CopyTo(context);
			return context;
		}
	}
}

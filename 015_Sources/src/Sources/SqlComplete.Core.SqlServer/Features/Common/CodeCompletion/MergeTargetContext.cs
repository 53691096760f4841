/*
 * Two contexts for a MERGE target. The first adds CTEs, schemas, synonyms and table-valued
 * functions to the DML target types. The output variant also adds aliases, servers, built-in table
 * functions and parameter info.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class MergeTargetContext : DmlTargetContext
	{
		public MergeTargetContext(CodeContexts id)
			: base(id, null)
		{
			AddType(DeclarationType.CteTable |
					DeclarationType.Schema |
					DeclarationType.Synonym |
					DeclarationType.TableValuedFunction);
		}
	}

	internal class MergeTargetWithOutputContext : MergeTargetContext
	{
		public MergeTargetWithOutputContext(CodeContexts id)
			: base(id)
		{
			AddType(DeclarationType.Alias);
			AddType(DeclarationType.LinkedServer);
			AddType(DeclarationType.Server);
			AddType(DeclarationType.BuiltInTableFunction);
			SetProperty("ParameterInfoAllowed", true);
		}
	}
}

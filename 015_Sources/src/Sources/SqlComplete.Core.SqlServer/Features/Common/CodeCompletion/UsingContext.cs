/*
 * Context offering assemblies, CLR classes and CLR methods under the inherited rules.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class UsingContext : CodeContext
	{
		public UsingContext(CodeContexts id)
			: base(id, DeclarationType.Assembly | DeclarationType.ClrClass | DeclarationType.ClrMethod)
		{
		}
	}
}

/*
 * Creates a context helper for a completion feature. Code completion, parameter info and quick
 * info each get a new SQL Server helper built on the shared container, and code completion is also
 * told whether a selection exists. Every other feature is left to the base factory.
 */
using Devart.SytaTor.SqlComplete.Core;
using Devart.SytaTor.SqlComplete.Core.ContextDetection;
using Devart.SytaTor.SqlComplete.Core.Features.Common;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.MemberList;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.ParameterInfo;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.QuickInfo;
using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common
{
	internal sealed class SqlServerContextHelperFactory : ContextHelperFactory
	{
		public SqlServerContextHelperFactory(IIocContainer container) : base(container)
		{
		}

		public override IContextHelper CreateHelper(SqlCompleteFeature feature, ContextHelperCreationSettings settings)
		{
			switch(feature)
			{
				case SqlCompleteFeature.CodeCompletion:
					return new SqlServerMemberListContextHelper(this.container, settings.IsSelectionExists);
				case SqlCompleteFeature.ParameterInfo:
					return new SqlServerParameterInfoContextHelper(this.container);
				case SqlCompleteFeature.QuickInfo:
					return new SqlServerQuickInfoContextHelper(this.container);
				default:
					return base.CreateHelper(feature, settings);
			}
		}
	}
}

using Devart.Shell;
using Devart.SytaTor.Integration.Interfaces;

namespace Devart.SytaTor.Integration
{
	static class ConnectionHelper
	{
		public static IDataConnectionModel GetConnectionModel(IDbExplorerNode node)
		{
			return ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IConnectionModelBuilder>()
				.SetConnectionString(node.Connection.ConnectionString)
				.Build();
		}
	}
}

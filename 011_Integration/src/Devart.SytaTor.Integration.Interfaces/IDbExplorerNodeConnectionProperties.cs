namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IDbExplorerNodeConnectionProperties
	{
		string ConnectionString { get; }

		string InstanceName { get; }

		string ServerName { get; }

		string User { get; }

		string Password { get; }

		object UIConnection { get; }

		bool IsAzure { get; }

		ConnectionType Type { get; }
	}
}

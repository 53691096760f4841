namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IDbExplorerNode
	{
		IDbExplorerNodeConnectionProperties Connection { get; }

		string DatabaseName { get; }

		string ObjectName { get; }

		bool IsDatabaseNode { get; }

		string SchemaName { get; }
	}
}

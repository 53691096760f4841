namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IUrnStringBuilder
	{
		IUrnPathHolder BuildServerUrn(string connectionString);

		IUrnPathHolder BuildDatabaseFolderUrn();

		IUrnPathHolder BuildDatabaseUrn(string databaseName);
	}
}

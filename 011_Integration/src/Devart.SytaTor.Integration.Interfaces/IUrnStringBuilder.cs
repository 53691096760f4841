using System.Runtime.InteropServices;

namespace Devart.SytaTor.Integration.Interfaces
{
	[Guid("7BFB05F4-D232-5853-8010-AD450E9BEBE3")]
	public interface IUrnStringBuilder
	{
		IUrnPathHolder BuildServerUrn(string connectionString);

		IUrnPathHolder BuildDatabaseFolderUrn();

		IUrnPathHolder BuildDatabaseUrn(string databaseName);
	}
}

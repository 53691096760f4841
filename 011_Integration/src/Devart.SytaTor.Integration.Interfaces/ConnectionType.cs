namespace Devart.SytaTor.Integration.Interfaces
{
	public enum ConnectionType
	{
		MSSQLServer,
		SQLServerAzure
	}
}

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IDbExplorerMenuItem
	{
		string Name { get; }
	}
}

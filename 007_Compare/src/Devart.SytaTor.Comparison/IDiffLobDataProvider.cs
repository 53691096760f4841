namespace Devart.SytaTor.Comparison
{
	public interface IDiffLobDataProvider
	{
		ILobData DiffLobData { get; }
	}
}

namespace Devart.SytaTor.Snapshot
{
	public interface ISnapshotInfo
	{
		string ServerName { get; }
	}
}

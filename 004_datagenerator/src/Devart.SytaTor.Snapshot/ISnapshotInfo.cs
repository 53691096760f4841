namespace Devart.SytaTor.Snapshot
{
	public interface ISnapshotInfo
	{
	}
}

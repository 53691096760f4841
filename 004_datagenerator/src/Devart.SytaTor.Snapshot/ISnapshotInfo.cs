using System;

namespace Devart.SytaTor.Snapshot
{
	public interface ISnapshotInfo
	{
		string DatabaseName { get; }

		DateTime Date { get; }

		string ServerName { get; }

		string ServerVersion { get; }

		Guid CategoryId { get; }
	}
}

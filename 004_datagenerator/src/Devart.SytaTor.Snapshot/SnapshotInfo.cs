using System;

namespace Devart.SytaTor.Snapshot
{
	public class SnapshotInfo : ISnapshotInfo
	{
		public string DatabaseName { get; set; }

		public DateTime Date { get; set; }

		public string ServerName { get; set; }

		public string ServerVersion { get; set; }

		public Guid CategoryId { get; set; }
	}
}

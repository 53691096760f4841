using System;

namespace Devart.SytaTor.Snapshot
{
	public class InvalidSnapshotException : Exception
	{
		public InvalidSnapshotException(string message, Exception innerException = null)
			: base(message, innerException)
		{
		}
	}
}

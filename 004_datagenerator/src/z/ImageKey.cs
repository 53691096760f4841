namespace z
{
	internal enum ImageKey
	{
		Connection,
		Snapshot
	}
}

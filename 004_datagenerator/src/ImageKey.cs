namespace z
{
	internal enum ImageKey
	{
		None,
		Connection,
		Snapshot
	}
}

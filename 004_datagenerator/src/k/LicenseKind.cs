namespace k
{
	internal enum LicenseKind
	{
		Trial,
		Perpetual,
		Subscription
	}
}

namespace Devart.Shell
{
	public enum CommandStatus
	{
		Success,
		Unsupported,
		UnknownGroup,
		Failed,
		Processed,
		Ok = Success,
		Done = Success,
		Supported = Success,
		NotSupported = Unsupported,
		Unhandled = Unsupported
	}
}

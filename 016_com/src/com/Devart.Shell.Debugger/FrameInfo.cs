namespace Devart.Shell.Debugger
{
	public class FrameInfo
	{
	}
}

using System;

namespace Devart.Shell.Debugger
{
	public class FrameChangedEventArgs : EventArgs
	{
	}
}

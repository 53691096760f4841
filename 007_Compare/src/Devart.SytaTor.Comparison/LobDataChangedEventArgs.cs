using System;

namespace Devart.SytaTor.Comparison
{
	public class LobDataChangedEventArgs : EventArgs
	{
		public LobDataChangedEventArgs(bool closing)
		{
			Closing = closing;
		}

		public bool Closing { get; private set; }
	}
}

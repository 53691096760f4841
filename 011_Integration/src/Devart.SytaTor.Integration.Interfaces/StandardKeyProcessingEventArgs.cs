using System;
using System.Windows.Forms;

namespace Devart.SytaTor.Integration.Interfaces
{
	public abstract class StandardKeyProcessingEventArgs : EventArgs
	{
		protected StandardKeyProcessingEventArgs(Keys key, Keys modifiers)
		{
			Key = key;
			Modifiers = modifiers;
		}

		public Keys Key { get; }

		public Keys Modifiers { get; }

		public abstract bool ShouldHandle { get; set; }
	}
}

using System;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IGridKeyboard
	{
		event EventHandler<StandardKeyProcessingEventArgs> StandardKeyProcessing;
	}
}

using System;

namespace Devart.SytaTor.Comparison
{
	public interface ILobDataProvider
	{
		event EventHandler<LobDataChangedEventArgs> LobDataChanged;

		ILobData CurrentLobData { get; }
	}
}

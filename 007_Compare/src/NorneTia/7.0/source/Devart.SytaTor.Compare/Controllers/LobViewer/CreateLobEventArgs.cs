/*
 * Carries a LOB request from the grid: IsBinary in, LobData out.
 */
using System;

namespace Devart.SytaTor.Compare
{
	public class CreateLobEventArgs : EventArgs
	{
		public ILobData LobData { get; set; }

		public bool IsBinary { get; set; }
	}
}

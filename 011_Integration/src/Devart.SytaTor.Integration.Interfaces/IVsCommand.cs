using System;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IVsCommand
	{
		Guid Group { get; }

		uint Id { get; }
	}
}

using System;

namespace Devart.SytaTor.Integration.Interfaces
{
	public class IdentifiedCommand : IVsCommand
	{
		public IdentifiedCommand(Guid group, uint id)
		{
			Group = group;
			Id = id;
		}

		public Guid Group { get; }

		public uint Id { get; }
	}
}

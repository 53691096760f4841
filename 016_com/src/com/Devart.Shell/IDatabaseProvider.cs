using System;

namespace Devart.Shell
{
	public interface IDatabaseProvider
	{
		Guid Guid { get; }
	}
}

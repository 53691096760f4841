using System.Collections.Generic;

namespace Devart.Shell
{
	public interface IUIContextProvider
	{
		IEnumerable<string> Contexts { get; }
	}
}

using System.Collections.Generic;

namespace Devart.Shell
{
	public interface IHelpContext
	{
		ICollection<HelpKeyword> Keywords { get; }
	}
}

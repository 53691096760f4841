using System;

namespace Devart.Shell.Core.Collections
{
	public interface ITextSourceEventsProvider
	{
		event Action<int> LineInserted;

		event Action<int> LineChanged;

		event Action<int> LineRemoved;

		event Action Cleared;

		event Action Reinitialize;
	}
}

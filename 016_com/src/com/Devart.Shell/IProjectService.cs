using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("CDC2ABA0-692F-43E8-BFD5-BAA75D5A2AE0")]
	public interface IProjectService : IService
	{
		event ProjectEventHandler ProjectRemoved;

		IEnumerable<IProject> Projects { get; }
	}
}

using System;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("53E14FFF-35D5-44B7-8B03-D74A02234549")]
	public interface IRecentFilesService : IService
	{
		string[] RecentFiles { get; }

		void Add(string fileName);

		void Remove(string fileName);

		event EventHandler Changed;
	}
}

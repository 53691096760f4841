using System;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("DB139E70-7B71-4619-B13A-A6B8FBA6FA6C")]
	public interface IModuleManager : IService
	{
		bool IsModuleRegistered(Guid moduleId);

		void LoadModule(Guid moduleId);
	}
}

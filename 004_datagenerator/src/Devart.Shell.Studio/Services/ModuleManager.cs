using System;
using System.Collections.Generic;
using System.Globalization;

namespace Devart.Shell.Studio
{
	public class ModuleManager : IModuleManager
	{
		private readonly Dictionary<Guid, Action> modules = new Dictionary<Guid, Action>();
		private readonly HashSet<Guid> loadedModules = new HashSet<Guid>();

		public void RegisterModule(Guid id, Action load)
		{
			if (load == null)
			{
				throw new ArgumentNullException(nameof(load));
			}
			lock (modules)
			{
				modules[id] = load;
			}
		}

		public bool IsModuleRegistered(Guid moduleId)
		{
			lock (modules)
			{
				return modules.ContainsKey(moduleId);
			}
		}

		public void LoadModule(Guid moduleId)
		{
			Action load;
			lock (modules)
			{
				if (!modules.TryGetValue(moduleId, out load))
				{
					throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The module {0:B} is not registered.", moduleId), nameof(moduleId));
				}
				if (!loadedModules.Add(moduleId))
				{
					return;
				}
			}
			try
			{
				load();
			}
			catch
			{
				lock (modules)
				{
					loadedModules.Remove(moduleId);
				}
				throw;
			}
		}

		public void Load()
		{
		}

		public void Unload()
		{
		}
	}
}

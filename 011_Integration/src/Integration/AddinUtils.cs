using System;
using System.Linq;
using System.Reflection;

namespace Devart.SytaTor.Integration
{
	static class AddinUtils
	{
		public static Assembly GetAssembly(string name, bool throwOnError)
		{
			Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
			if (assembly == null && throwOnError)
				throw new InvalidOperationException("The assembly " + name + " is not loaded.");
			return assembly;
		}

		public static Type CreateType(string assemblyName, string typeName)
		{
			return GetAssembly(assemblyName, true).GetType(typeName, true);
		}
	}
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Devart.Shell.Common.Utils
{
	public static class AssemblyUtils
	{
		public static Stream FindResource(Assembly assembly, string name)
		{
			string resourceName = assembly.GetManifestResourceNames().FirstOrDefault(r => r.Equals(name, StringComparison.OrdinalIgnoreCase) || r.EndsWith("." + name, StringComparison.OrdinalIgnoreCase));
			return resourceName != null ? assembly.GetManifestResourceStream(resourceName) : null;
		}
	}
}

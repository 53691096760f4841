using System;
using System.IO;
using System.Reflection;

namespace Devart.SytaTor.Integration
{
	class AssemblyResolver : IDisposable
	{
		private readonly Log trace;
		private readonly string folder = Path.GetDirectoryName(typeof(AssemblyResolver).Assembly.Location);

		public AssemblyResolver(Log trace)
		{
			this.trace = trace;
			AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
		}

		private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			string path = Path.Combine(folder, new AssemblyName(args.Name).Name + ".dll");
			if (!File.Exists(path))
				return null;
			trace.TraceInformation("Resolved " + args.Name + " from " + path);
			return Assembly.LoadFrom(path);
		}

		public void Dispose()
		{
			AppDomain.CurrentDomain.AssemblyResolve -= OnAssemblyResolve;
		}
	}
}

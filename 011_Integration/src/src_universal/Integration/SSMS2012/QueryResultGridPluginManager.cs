/*
 * Keeps a registry of query result grid plugin types and creates a fresh instance of each one, in
 * registration order, every time GetPlugins is called.
 */
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell.Common;
using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Integration.SSMS2012
{
	class QueryResultGridPluginManager : IQueryResultGridPluginManager
	{
		List<Type> plugins = new List<Type>();
		public IEnumerable<IQueryResultGridPlugin> GetPlugins()
		{
			List<IQueryResultGridPlugin> result = new List<IQueryResultGridPlugin>(plugins.Count);
			foreach (Type type in plugins)
			{
				IQueryResultGridPlugin plugin = null;
				try
				{
					// A type whose construction throws is traced and left out, so the result may
					// hold fewer plugins than were registered.
					plugin = Activator.CreateInstance(type) as IQueryResultGridPlugin;
				}
				catch (Exception ex)
				{
					Tracer.WriteException(ex);
					continue;
				}

				result.Add(plugin);
			}

			return result;
		}

		public void RegisterPlugin<T>() where T: IQueryResultGridPlugin
		{
			var type = typeof(T);
			// Registering the same type twice throws instead of adding a duplicate.
			if (plugins.Contains(type))
				throw new ArgumentException("Plugin " + type.FullName + " allready registered.");

			plugins.Add(type);
		}
	}
}

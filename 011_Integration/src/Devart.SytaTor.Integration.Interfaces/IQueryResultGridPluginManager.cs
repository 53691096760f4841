using System.Collections.Generic;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IQueryResultGridPluginManager
	{
		IEnumerable<IQueryResultGridPlugin> GetPlugins();

		void RegisterPlugin<T>() where T : IQueryResultGridPlugin;
	}
}

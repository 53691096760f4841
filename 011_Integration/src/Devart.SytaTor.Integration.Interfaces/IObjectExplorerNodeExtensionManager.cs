using System.Collections.Generic;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IObjectExplorerNodeExtensionManager
	{
		void AddExtension(INodeExtension extension);

		void RemoveExtension(INodeExtension extension);

		INodeExtension FindExtension(IEnumerable<IUrnPathHolder> path);

		void Clear();

		void BeginUpdate();

		void EndUpdate();
	}
}

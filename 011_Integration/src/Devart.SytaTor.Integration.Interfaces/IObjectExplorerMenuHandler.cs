using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Devart.SytaTor.Integration.Interfaces
{
	[Guid("E4F991F7-9094-5072-90A1-AC3AF3CD28A6")]
	public interface IObjectExplorerMenuHandler
	{
		IDbExplorerMenuItem AddMenuItem(object command, NodeType nodeType);

		IDbExplorerMenuItem AddSubMenuItem(IDbExplorerMenuItem parent, object command);

		IDbExplorerMenuItem AddMenuItem(string text, Image image, NodeType nodeType, EventHandler invoke, UpdateMenuEventHandler update);

		IDbExplorerMenuItem AddSubMenuItem(IDbExplorerMenuItem parent, string text, Image image, EventHandler invoke, UpdateMenuEventHandler update);

		void AddSeparator(IDbExplorerMenuItem parent);

		void RemoveSubMenuItems(IDbExplorerMenuItem parent);

		void RemoveSubMenuItem(IDbExplorerMenuItem parent, IDbExplorerMenuItem removeItem);

		void Start();
	}
}

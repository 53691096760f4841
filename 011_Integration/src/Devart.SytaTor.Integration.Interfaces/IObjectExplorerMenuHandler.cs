using System;
using System.Drawing;

namespace Devart.SytaTor.Integration.Interfaces
{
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

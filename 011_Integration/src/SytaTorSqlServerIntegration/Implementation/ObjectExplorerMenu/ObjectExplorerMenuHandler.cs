/*
 * Collects add-in menu items for Object Explorer node types and attaches them to the explorer's
 * context menus. Top-level items can be added only before Start. Start resolves the explorer
 * service, loads the IContextService type by reflection and subscribes to CurrentContextChanged on
 * its ActionContext. On each context change, the menu handler of the first selected node receives
 * every item whose MatchPattern regex matches that node's context string. Each handler instance is
 * filled only once, tracked through processedMenus. The sub-item methods cast the parent to
 * MenuItem and do not check whether Start has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System.Reflection;
using System.Text.RegularExpressions;
using Devart;
using Devart.SytaTor.Integration.Interfaces;

namespace Devart.SytaTor.Integration
{
	internal class ObjectExplorerMenuHandler : IObjectExplorerMenuHandler
	{
		#region IObjectExplorerMenuHandler

		/// <summary>
		/// The command object has to be the shell ICommand type, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public IDbExplorerMenuItem AddMenuItem(object command, NodeType nodeType)
		{
			if(this.started)
				throw new ArgumentException("Cannot add item while add-in is started.");
			MenuItem item = new MenuItem((Devart.Shell.ICommand)command, nodeType);
			this.menuItems.Add(item);
			return item;
		}

		public IDbExplorerMenuItem AddSubMenuItem(IDbExplorerMenuItem parent, object command)
		{
			// The parent has to be an item created by this handler, since it is cast to MenuItem.
			// Sub-items can still be added after Start.
			return ((MenuItem)parent).AddSubItem((Devart.Shell.ICommand) command);
		}

		public IDbExplorerMenuItem AddMenuItem(string text, System.Drawing.Image image, NodeType nodeType, EventHandler invoke, UpdateMenuEventHandler update)
		{
			if (this.started)
				throw new ArgumentException("Cannot add item while add-in is started.");
			MenuItem item = new MenuItem(text, image, nodeType, invoke, update);
			this.menuItems.Add(item);
			return item;
		}

		public IDbExplorerMenuItem AddSubMenuItem(IDbExplorerMenuItem parent, string text, System.Drawing.Image image, EventHandler invoke, UpdateMenuEventHandler update)
		{
			return ((MenuItem)parent).AddSubItem(text, image, invoke, update);
		}

		public void AddSeparator(IDbExplorerMenuItem parent)
		{
			((MenuItem)parent).AddSeparator();
		}

		public void RemoveSubMenuItems(IDbExplorerMenuItem parent)
		{
			((MenuItem)parent).RemoveSubItems();
		}

		public void RemoveSubMenuItem(IDbExplorerMenuItem parent, IDbExplorerMenuItem removeItem)
		{
			((MenuItem)parent).RemoveSubItem((MenuItem) removeItem);
		}

		public void Start()
		{
			explorerService = Devart.Shell.ServiceManager.GetService<IPackageIntegration>().GetService<IObjectExplorerService>();
			// GetType is called with throwOnError true and ignoreCase false, so a missing type
			// throws and Start stops before started is set.
			Type contextServiceType = AddinUtils.GetAssembly("Microsoft.SqlServer.Management.SDK.SqlStudio", false).GetType("Microsoft.SqlServer.Management.IContextService", true, false);
			object contextService = ReflectionUtils.Get<object>(((IServiceProvider)explorerService).GetService(contextServiceType), "ActionContext");
			ReflectionUtils.AddEventHandler(contextService, "CurrentContextChanged", new EventHandler(ActionContext_CurrentContextChanged));
			started = true;
		}

		private void ActionContext_CurrentContextChanged(object sender, EventArgs e)
		{
			INodeInformation[] nodes;
			int nodeCount;
			explorerService.GetSelectedNodes(out nodeCount, out nodes);
			// With no selection there is nothing to attach to. Only the first selected node
			// decides which items are added.
			if (nodeCount <= 0)
				return;

			INodeInformation node = nodes[0];
			IMenuHandler currentMenu = ((IServiceProvider)node).GetService(typeof(IMenuHandler)) as IMenuHandler;
			// Without this check, every selection change would add the same items to the same menu
			// again.
			if (!processedMenus.Contains(currentMenu))
			{
				// AddChild is called through reflection on the handler's runtime type, with an
				// empty string as the first argument and the item as the second.
				MethodInfo info = ((object)currentMenu).GetType().GetMethod("AddChild");
				for(int i = 0; i < menuItems.Count; i++)
				{
					// For example, the context "Server[@Name='x']/Database[@Name='db']" matches
					// only the Database pattern. An item whose node type has no pattern makes
					// MatchPattern throw ArgumentException here.
					Regex regex = new Regex(menuItems[i].MatchPattern);
					if (regex.IsMatch(node.Context))
						info.Invoke(currentMenu, new object[] { String.Empty, menuItems[i] });
				}
				processedMenus.Add(currentMenu);
			}
		}

		#endregion

		#region Fields
		/// <summary>
		/// Top-level items in the order they were added, which is also the order they are added to
		/// each menu.
		/// </summary>
		private List<MenuItem> menuItems = new List<MenuItem>();
		private bool started;
		private List<IMenuHandler> processedMenus = new List<IMenuHandler>();
		private IObjectExplorerService explorerService;
		#endregion
	}
}

/*
 * An Object Explorer context menu entry backed either by a shell command or by invoke and update
 * delegates, with a tree of sub-items. UpdateMenuCommandStatus computes Enabled and Visible and
 * recurses into the sub-items. GetMenuItems then turns the item and its sub-items into WinForms
 * ToolStrip items using those flags, and their clicks come back to menuItem_Click. An item whose
 * text is "-" is a separator. MatchPattern maps the node type to a regex over the explorer's
 * context path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.Integration.Interfaces;

namespace Devart.SytaTor.Integration
{
	internal class MenuItem : ToolsMenuItemBase, IWinformsMenuHandler, IDbExplorerMenuItem
	{
		public MenuItem(string text, Image image, NodeType nodeType, EventHandler invoke, UpdateMenuEventHandler update)
		{
			this.text = text;
			this.image = image;
			this.nodeType = nodeType;
			this.invoke = invoke;
			this.update = update;
			this.subItems = new List<MenuItem>();
		}

		/// <summary>
		/// Text and image are copied from the command here. Later changes to the command's text
		/// reach the item only through the DynamicText branch in UpdateMenuCommandStatus.
		/// </summary>
		public MenuItem(ICommand command, NodeType nodeType)
			: this(command.Text, command.Image, nodeType, null, null)
		{
			this.command = command;
		}

		#region IDbExplorerMenuItem Members

		string IDbExplorerMenuItem.Name
		{
			get { return text; }
		}

		#endregion

		private bool Visible { get; set; }
		private bool Enabled { get; set; }

		/// <summary>
		/// The order of steps sets precedence. Both flags start as true, then take the command's
		/// state if its update succeeds, then evaluation expiry can disable the item, and finally
		/// an update delegate, if present, overrides both flags. For example, an item with no
		/// command and no sub-items on an expired evaluation is disabled unless its update delegate
		/// returns enabled as true.
		/// </summary>
		public override void UpdateMenuCommandStatus(MenuCommand menuCommand)
		{
			Enabled = true;
			Visible = true;
			if (command != null)
			{
				// The cast throws InvalidCastException if the command does not implement
				// IIntegrationCommand, even when the command's update then fails.
				IIntegrationCommand integrationCommand = (IIntegrationCommand)command;
				CommandStatus status = ServiceManager.Commands.UpdateCommand(command, null);
				if (status == CommandStatus.Success)
				{
					 Enabled = command.Enabled;
					 Visible = command.Visible;
					// Only commands flagged DynamicText refresh the label, and the new text shows
					// in items built by the next GetMenuItems call.
					if ((integrationCommand.Behaviour & CommandBehaviour.DynamicText) == CommandBehaviour.DynamicText)
						text = command.Text;
				}
			}
			var lic = ServiceManager.Shell.ProductInfo as ILicenseInfo;
			// Expiry disables only leaf items without a command. Items backed by a command or
			// having sub-items keep their current flags.
			if (command == null && subItems.Count == 0 && lic != null && lic.EvaluationExpired)
				Enabled = false;

			if (update != null)
			{
				bool enabled, visible;
				update(out enabled, out visible);
				this.Enabled = enabled;
				this.Visible = visible;
			}
			foreach (var item in subItems)
			{
				item.UpdateMenuCommandStatus(null);
			}
		}

		public string MatchPattern
		{
			get
			{
				// Each pattern has to match the whole context path. For example,
				// "Server[x]/Database[db]/Table[t]" matches the Table pattern but not the Database
				// one, because the Database pattern allows no further "/" segment. Undefined,
				// which every sub-item gets, falls to the default case and throws.
				switch (this.nodeType)
				{
					case NodeType.Database: return databaseRegex;
					case NodeType.Index: return indexRegex;
					case NodeType.Server: return connectionRegex;
					case NodeType.ProgrammabilityFolder: return programmabilityFolderRegex;
					case NodeType.StoredProceduresFolder: return storedProceduresFolderRegex;
					case NodeType.StoredProcedure: return storedProcedureRegex;
					case NodeType.Table: return tableRegex;
					default: throw new ArgumentException("Unsupported node type.");
				}
			}
		}

		public MenuItem AddSubItem(ICommand command)
		{
			MenuItem menuItem = new MenuItem(command, NodeType.Undefined);
			subItems.Add(menuItem);
			return menuItem;
		}

		public MenuItem AddSubItem(string text, Image image, EventHandler invoke, UpdateMenuEventHandler update)
		{
			MenuItem menuItem = new MenuItem(text, image, NodeType.Undefined, invoke, update);
			subItems.Add(menuItem);
			return menuItem;
		}

		public void AddSeparator()
		{
			// A separator is an ordinary item whose text is "-". Both builders turn any item with
			// that text into a ToolStripSeparator.
			MenuItem menuItem = new MenuItem("-", null, NodeType.Undefined, null, null);
			subItems.Add(menuItem);
		}

		public void RemoveSubItems()
		{
			subItems.Clear();
		}

		public void RemoveSubItem(MenuItem removeItem)
		{
			subItems.Remove(removeItem);
		}

		protected override void Invoke()
		{
		}

		public override object Clone()
		{
			return new ToolStripMenuItem();
		}

		/// <summary>
		/// Builds fresh ToolStrip items on every call, so Visible and Enabled reflect the last
		/// UpdateMenuCommandStatus. It returns a one-element array for this item, with sub-items
		/// nested through CreateSubMenuItem.
		/// </summary>
		public ToolStripItem[] GetMenuItems()
		{
			ToolStripItem[] items = null;
			if (subItems.Count > 0)
			{
				items = new ToolStripItem[subItems.Count];
				for (int i = 0; i < subItems.Count; i++)
				{
					items[i] = subItems[i].CreateSubMenuItem();
				}
			}
			ToolStripItem toolStripItem;
			if (text == "-")
			{
				toolStripItem = new ToolStripSeparator();
			}
			else
			{
				if (items == null)
					toolStripItem = new ToolStripMenuItem(text, image);
				else
					toolStripItem = new ToolStripMenuItem(text, image, items);
				toolStripItem.Visible = Visible;
				toolStripItem.Enabled = Enabled;
				toolStripItem.Click += new EventHandler(this.menuItem_Click);
			}
			return new ToolStripItem[] { toolStripItem };
		}

		/// <summary>
		/// Builds the same way as GetMenuItems, but returns a single item and also sets ForeColor
		/// from the visual style's window text colour.
		/// </summary>
		private ToolStripItem CreateSubMenuItem()
		{
			ToolStripItem[] items = null;
			if (subItems.Count > 0)
			{
				items = new ToolStripItem[subItems.Count];
				for (int i = 0; i < subItems.Count; i++)
				{
					items[i] = subItems[i].CreateSubMenuItem();
				}
			}
			ToolStripItem toolStripItem;
			if (text == "-")
			{
				toolStripItem = new ToolStripSeparator();
			}
			else
			{
				if (items == null)
					toolStripItem = new ToolStripMenuItem(text, image);
				else
					toolStripItem = new ToolStripMenuItem(text, image, items);
				toolStripItem.Visible = Visible;
				toolStripItem.Enabled = Enabled;
				toolStripItem.ForeColor = ServiceManager.VisualStyle.GetColor(SkinColors.WindowText);
				toolStripItem.Click += new EventHandler(menuItem_Click);
			}
			return toolStripItem;
		}

		/// <summary>
		/// A command takes precedence over the invoke delegate, and nothing runs unless the sender
		/// is a ToolStripMenuItem. Exceptions are traced and passed to the shell's handler instead
		/// of leaving the click.
		/// </summary>
		private void menuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem button = sender as ToolStripMenuItem;
			try
			{
				if (button != null && command != null)
				{
					ServiceManager.Commands.InvokeCommand(command, null);
				}
				else if (button != null && invoke != null)
				{
					invoke(this, EventArgs.Empty);
				}
			}
			catch (Exception ex)
			{
				Tracer.WriteException(ex);
				ServiceManager.HandleException(this, ex);
			}
		}

		private readonly string databaseRegex = "^Server\\[[^\\]]*\\]/Database\\[[^\\/]*\\]$";
		private readonly string programmabilityFolderRegex = "^Server\\[[^\\]]*\\]\\/Database\\[[^\\/]*\\]\\/Folder\\[\\@Name=\\'UserProgrammability\\'[^\\]]*\\]$";
		private readonly string storedProceduresFolderRegex = "^Server\\[[^\\]]*\\]\\/Database\\[[^\\/]*\\]\\/Folder\\[\\@Name=\\'StoredProcedures\\'[^\\]]*\\]$";
		private readonly string storedProcedureRegex = "^Server\\[[^\\]]*\\]/Database\\[[^\\/]*\\]/StoredProcedure\\[[^\\]]*\\]$";
		private readonly string indexRegex = "^Server\\[[^\\]]*\\]/Database\\[[^\\/]*\\]/Table\\[[^\\/]*\\]/Index\\[[^\\]]*\\]$";
		private readonly string connectionRegex = "^Server\\[[^\\]]*\\]$";
		private readonly string tableRegex = "^Server\\[[^\\]]*\\]/Database\\[[^\\/]*\\]/Table\\[[^\\/]*\\]$";

		private ICommand command;
		private string text;
		private Image image;
		private NodeType nodeType;
		private List<MenuItem> subItems;
		private EventHandler invoke;
		private UpdateMenuEventHandler update;
	}
}

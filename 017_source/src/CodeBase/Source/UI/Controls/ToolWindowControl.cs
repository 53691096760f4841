using System;
using System.ComponentModel;
using System.Windows.Forms;

using Devart.Common;

using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;

using Devart.Shell.UI;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// </summary>
	public class ToolWindowControl : SkinableContainer, IToolWindowControl, ICommandTarget
	{
		#region Constructor and Destructor
		/// <summary>
		/// </summary>
		public ToolWindowControl()
		{
			Font = VisualStyleConstants.FontUI;
		}
		
		#endregion

		#region overrides

		/// <summary>
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				if (commandHelper != null)
					commandHelper.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region interfaces

		/// <summary>
		/// </summary>
		public virtual IHelpContext HelpContext
		{
			get
			{
				if (helpContext == null)
				{
					IHelpService helpService = ServiceManager.Help;
					if (helpService != null)
					{
						helpContext = helpService.CreateEmptyHelpContext();
						if (helpContext != null && !String.IsNullOrEmpty(helpKeyword))
							helpContext.Keywords.Add(new HelpKeyword(helpKeyword, HelpKeywordUsage.File));
					}
				}
				return helpContext;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the tool window is currently visible on screen.
		/// </summary>
		public virtual bool IsOnScreen
		{
			get
			{
				if (!IsHandleCreated || !UnsafeNativeMethods.IsWindowVisible(Handle))
					return false;
				System.Drawing.Rectangle clipRect = WinUtils.GetWindowRect(Handle);
				IntPtr clipHandle = UnsafeNativeMethods.GetAncestor(Handle, (int)UnsafeNativeMethods.GA_PARENT);
				bool valid = true;
				for (IntPtr desktop = UnsafeNativeMethods.GetDesktopWindow(); clipHandle != IntPtr.Zero && clipHandle != desktop; clipHandle = UnsafeNativeMethods.GetAncestor(clipHandle, (int)UnsafeNativeMethods.GA_PARENT))
				{
					clipRect.Intersect(WinUtils.GetWindowRect(clipHandle));
					if (clipRect.Width <= 0 || clipRect.Height <= 0)
					{
						valid = false;
						break;
					}
				}
				return valid;
			}
		}

		/// <summary>
		/// </summary>
		public string HelpKeyword
		{
			get { return helpKeyword; }
			set
			{
				if (helpKeyword != value)
				{
					helpKeyword = value;
					if (helpContext != null)
					{
						helpContext.Keywords.Clear();
						if (!String.IsNullOrEmpty(helpKeyword))
							helpContext.Keywords.Add(new HelpKeyword(helpKeyword, HelpKeywordUsage.File));
					}
				}
			}
		}

		/// <summary>
		/// </summary>
		public virtual IToolWindow Window
		{
			get { return toolWindow; }
			set
			{
				if (toolWindow != value)
				{
					RemoveToolWindowEventHandlers(toolWindow);
					toolWindow = value;
					AddToolWindowEventHandlers(toolWindow);
					if (toolWindow != null)
						toolWindow.HelpContext = HelpContext;
				}
			}
		}
		/// <summary>
		/// Gets or sets the size of the floating window, if it is not empty then main logic ignores Window.FloatingSize value.
		/// </summary>
		public virtual System.Drawing.Size FloatingSize
		{
			get { return System.Drawing.Size.Empty; }
		}

		/// <summary>
		/// </summary>
		protected Devart.Shell.Common.CommandTargetHelper CommandHelper
		{
			get
			{
				if (commandHelper == null)
					commandHelper = new Devart.Shell.Common.CommandTargetHelper();
				return commandHelper;
			}
		}
		/// <summary>
		/// </summary>
		protected virtual ICommandTarget ActiveCommandTarget
		{
			get { return ActiveControl as ICommandTarget; }
		}
		#endregion

		#region FloatingSizeChanged
		/// <summary>
		/// </summary>
		public event EventHandler FloatingSizeChanged;

		/// <summary>
		/// </summary>
		protected void OnFloatingSizeChanged()
		{
			if (FloatingSizeChanged != null)
				FloatingSizeChanged(this, EventArgs.Empty);
		}
		#endregion

		/// <summary>
		/// </summary>
		protected override bool ProcessMnemonic(char charCode)
		{
			return toolWindow != null && ServiceManager.Windows.ActiveWindow == toolWindow
				&& base.ProcessMnemonic(charCode);
		}

		#region IToolWindowControlInteraction Members

		/// <summary>
		/// 
		/// </summary>
		public virtual void OnToolWindowActivated() { }

		/// <summary>
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnToolWindowClosing() { return true; }
		/// <summary>
		/// </summary>
		protected virtual void OnToolWindowClosed() { }

		#endregion

		#region IUIContextProvider Members
		/// <summary>
		/// Gets the UI context.
		/// <see cref="M:Devart.Shell.Services.Commands.ICommandService.CompareShortcuts(System.Windows.Forms.Keys,System.Windows.Forms.KeyEventArgs,System.Collections.Generic.ICollection{System.String})"/>
		/// </summary>
		public virtual string ShortcutContext { get { return null; } }
		#endregion

		#region IShortcutContextProvider Members
		/// <summary>
		/// Gets the UI context.
		/// <see cref="M:Devart.Shell.Services.Commands.ICommandService.CompareShortcuts(System.Windows.Forms.Keys,System.Windows.Forms.KeyEventArgs,System.Collections.Generic.ICollection{System.String})"/>
		/// </summary>
		public virtual System.Collections.Generic.IEnumerable<string> Contexts { get { return System.Linq.Enumerable.Empty<string>(); } }
		#endregion

		#region ICommandHandlerRegistrator Members

		/// <summary>
		/// Registers command handlers.
		/// </summary>
		/// <param name="commandName">A command identifier.</param>
		/// <param name="commandGroup">A command group.</param>
		/// <param name="invoke">A command invoke handler.</param>
		/// <param name="update">A command update handler.</param>
		public virtual void RegisterCommandHandlers(string commandName, string commandGroup, CommandHandler invoke, CommandHandler update)
		{
			CommandHelper.RegisterCommandHandlers(commandName, commandGroup, invoke, update);
		}
		/// <summary>
		/// Registers a command handler.
		/// </summary>
		/// <param name="commandName">A command identifier.</param>
		/// <param name="commandGroup">A command group.</param>
		/// <param name="handler">A command handler.</param>
		public virtual void RegisterCommandHandler(string commandName, string commandGroup, ICommandHandler handler)
		{
			CommandHelper.RegisterCommandHandler(commandName, commandGroup, handler);
		}

		/// <summary>
		/// Unregisters a command handlers.
		/// </summary>
		/// <param name="commandName">A command name.</param>
		/// <param name="commandGroup">A command group.</param>
		public virtual void UnregisterCommandHandlers(string commandName, string commandGroup)
		{
			CommandHelper.UnregisterCommandHandlers(commandName, commandGroup);
		}

		#endregion

		#region ICommandTarget Members
		/// <summary>
		/// Tries to update a command. This method should return TargetState.Unhandled if the object
		/// is unable to handle the command.
		/// </summary>
		/// <param name="command"></param>
		/// <param name="instance"></param>
		/// <returns></returns>
		public virtual CommandStatus UpdateCommand(ICommand command, object instance)
		{
			CommandStatus result = CommandStatus.Unhandled;
			if (commandHelper != null)
				result = commandHelper.UpdateCommand(command, instance);
			if (result != CommandStatus.Done)
			{ // Handle key commands even if they are not currently bound
				CommandStatus commandResult = result;
				ICommandTarget activeTarget = ActiveCommandTarget;
				if (activeTarget != null && activeTarget != this)
					result = activeTarget.UpdateCommand(command, instance);
				if (result == CommandStatus.Unhandled)
					result = commandResult;
			}
			return result;
		}

		/// <summary>
		/// </summary>
		/// <param name="command"></param>
		/// <param name="instance"></param>
		/// <returns></returns>
		public virtual CommandStatus InvokeCommand(ICommand command, object instance)
		{
			CommandStatus result = CommandStatus.Unhandled;
			if (commandHelper != null)
				result = commandHelper.InvokeCommand(command, instance);
			if (result != CommandStatus.Done)
			{ // Handle key commands even if they are not currently bound
				CommandStatus commandResult = result;
				ICommandTarget activeTarget = ActiveCommandTarget;
				if (activeTarget != null)
					result = activeTarget.InvokeCommand(command, instance);
				if (result == CommandStatus.Unhandled)
					result = commandResult;
			}
			return result;
		}

		#endregion

		#region Toolwindow Event Handlers

		void AddToolWindowEventHandlers(IWindow window)
		{
			if (window == null)
				return;
			window.Closed += new EventHandler(OnToolWindowClosed);
			window.Closing += new CancelEventHandler(OnToolWindowClosing);
		}

		void RemoveToolWindowEventHandlers(IWindow window)
		{
			if (window == null)
				return;
			window.Closed -= new EventHandler(OnToolWindowClosed);
			window.Closing -= new CancelEventHandler(OnToolWindowClosing);
		}

		void OnToolWindowClosing(object sender, CancelEventArgs e)
		{
			e.Cancel = !OnToolWindowClosing();
		}

		void OnToolWindowClosed(object sender, EventArgs e)
		{
			OnToolWindowClosed();
		}

		#endregion

		#region Private

		System.ComponentModel.IContainer components;

		IToolWindow toolWindow;
		string helpKeyword;
		/// <summary>
		/// </summary>
		protected Devart.Shell.Common.CommandTargetHelper commandHelper;
		IHelpContext helpContext;

		#endregion
	}
}

namespace Devart.Shell.Common
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using Devart.Shell.Core.Interfaces.Services.Command;

	/// <summary>
	/// Provides methods to update and invoke commands in context menu by command info registered before.
	/// </summary>
	public class PopupProvider : CommandTargetHelper, IPopupProvider, ICommandTarget, ICommandHandlerRegistrator
	{
		#region Fields
		private Dictionary<object, List<CommandInfo>> commandInfos;
		private bool initialized;
		private string commandGroup;
		private string commandPrefix;
		#endregion

		/// <summary>
		/// Initializes a new instance of the PopupProvider class.
		/// </summary>
		public PopupProvider()
		{
			commandInfos = new Dictionary<object, List<CommandInfo>>(1);
		}

		#region Properties
		/// <summary>
		/// Gets or sets the command group to work with.
		/// </summary>
		/// <value>
		/// The command group to work with.
		/// </value>
		public string CommandGroup
		{
			get
			{
				return commandGroup;
			}
			set
			{
				commandGroup = value;
			}
		}

		/// <summary>
		/// Gets or sets the command prefix to work with.
		/// </summary>
		/// <value>
		/// The command prefix to work with.
		/// </value>
		public string CommandPrefix
		{
			get
			{
				return commandPrefix;
			}
			set
			{
				commandPrefix = value;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Initializes the provider of commands.
		/// </summary>
		/// <param name="commandGroup">The group name.</param>
		/// <param name="commandPrefix">The command prefix to work with.</param>
		protected virtual void Initialize(string commandGroup, string commandPrefix)
		{
			CommandGroup = commandGroup;
			CommandPrefix = commandPrefix;
		}

		/// <summary>
		/// Registers a command info in the provider of commands.
		/// </summary>
		/// <param name="commandName">The popup command name.</param>
		/// <param name="commandGroup">The popup command group.</param>
		/// <param name="parentCommandName">The parent command name.</param>
		/// <param name="parentCommandGroup">The parent command group.</param>
		/// <param name="position">The item popup position.</param>
		/// <param name="controlType">Command bar control type.</param>
		protected void RegisterCommandInfo(string commandName, string commandGroup, string parentCommandName, string parentCommandGroup, int position, CommandBarControlType controlType)
		{
			RegisterCommandInfo(commandName, commandGroup, parentCommandName, parentCommandGroup, position, controlType, false);
		}

		/// <summary>
		/// Registers a command info in the provider of commands.
		/// </summary>
		/// <param name="commandName">The popup command name.</param>
		/// <param name="commandGroup">The popup command group.</param>
		/// <param name="parentCommandName">The parent command name.</param>
		/// <param name="parentCommandGroup">The parent command group.</param>
		/// <param name="position">The item popup position.</param>
		/// <param name="controlType">Command bar control type.</param>
		/// <param name="complexRegistration">Complex or single registration.</param>
		protected void RegisterCommandInfo(string commandName, string commandGroup, string parentCommandName, string parentCommandGroup, int position, CommandBarControlType controlType, bool complexRegistration)
		{
			var parentCommandOrGroup = (object)string.Empty;
			if (parentCommandName != null)
			{
				parentCommandOrGroup = ServiceManager.Commands.FindCommand(parentCommandName, parentCommandGroup);
				if (parentCommandOrGroup == null)
				{
					// Parent command does not exist.
					throw new MessageException(string.Format(CultureInfo.InvariantCulture, "Cannot find command '{0}' in the group '{1}'", parentCommandName, parentCommandGroup));
				}
			}

			var childCommand = ServiceManager.Commands.FindCommand(commandName, commandGroup);
			if (childCommand == null)
			{
				// Child command does not exist.
				throw new MessageException(string.Format(CultureInfo.InvariantCulture, "Cannot find command '{0}' in the group '{1}'", commandName, commandGroup));
			}

			var info = new CommandInfo(childCommand, position, controlType);
			this.AddCommandInfo(info, parentCommandOrGroup);
			if (complexRegistration && parentCommandOrGroup is ICommand)
			{
				AddCommandInfo(info, string.Empty);
			}
		}

		/// <summary>
		/// Registers a command info in the provider of global commands.
		/// </summary>
		/// <param name="commandName">The popup command name.</param>
		/// <param name="commandGroup">The popup command group.</param>
		/// <param name="position">The item popup position.</param>
		/// <param name="controlType">Command bar control type.</param>
		protected void RegisterCommandInfo(string commandName, string commandGroup, int position, CommandBarControlType controlType)
		{
			this.RegisterCommandInfo(commandName, commandGroup, null, null, position, controlType, false);
		}

		/// <summary>
		/// Represents the method called before the command is shown. Override this method to determine whether it is possible to add this command in the popup menu.
		/// </summary>
		/// <param name="info">Information about command.</param>
		/// <param name="objectItem">An object that specifies context.</param>
		/// <param name="command">Command.</param>
		protected virtual bool IsCommandInfoValid(CommandInfo info, object objectItem, ICommand command)
		{
			return true;
		}

		private void CheckInitialized()
		{
			if (!initialized)
			{
				initialized = true;
				Initialize(CommandGroup, CommandPrefix);
			}
		}

		private void AddCommandInfo(CommandInfo info, object parentCommandOrGroup)
		{
			List<CommandInfo> parentInfos = null;
			if (commandInfos.ContainsKey(parentCommandOrGroup))
			{
				parentInfos = commandInfos[parentCommandOrGroup];
			}
			if (parentInfos == null)
			{
				parentInfos = new List<CommandInfo>();
			}
			parentInfos.Add(info);
			commandInfos[parentCommandOrGroup] = parentInfos;
		}

		/// <summary>
		/// Provides command info of commands.
		/// </summary>
		/// <param name="item">An object that specifies context.</param>
		/// <param name="command">A command.</param>
		/// <returns>
		/// Returns information about the target command.
		/// </returns>
		public virtual IList<CommandInfo> GetPopupCommands(object item, ICommand command)
		{
			this.CheckInitialized();
			var commandOrGroup = (object)string.Empty;
			if (command != null)
			{
				commandOrGroup = command;
			}
			List<CommandInfo> list = null;
			List<CommandInfo> commandList = null;
			if (commandInfos.ContainsKey(commandOrGroup))
			{
				commandList = commandInfos[commandOrGroup];
			}
			if (commandList != null)
			{
				list = new List<CommandInfo>(commandList.Count);

				// Validate each command to determine whether it is possible to add.
				foreach (var info in commandList)
				{
					if (this.IsCommandInfoValid(info, item, command))
					{
						list.Add(info);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Returns the status of the specific command in the specific commands group.
		/// </summary>
		/// <param name="commandName">The command name.</param>
		/// <param name="commandGroup">The command group.</param>
		/// <param name="instance">An object that specifies context.</param>
		/// <returns>
		/// Returns the CommandStatus value that indicates the command status.
		/// </returns>
		public CommandStatus UpdateCommand(string commandName, string commandGroup, object instance)
		{
			var status = CommandStatus.UnknownGroup;
			var command = ServiceManager.Commands.FindCommand(commandName, commandGroup);
			if (command != null)
			{
				status = this.UpdateCommand(command, instance);
			}

			return status;
		}

		/// <summary>
		/// Invokes a command in a specific group.
		/// </summary>
		/// <param name="commandName">The command name.</param>
		/// <param name="commandGroup">The command group.</param>
		/// <param name="instance">An object that specifies context.</param>
		/// <returns>
		/// Returns the CommandStatus value that indicates the command status.
		/// </returns>
		public CommandStatus InvokeCommand(string commandName, string commandGroup, object instance)
		{
			var status = CommandStatus.UnknownGroup;
			var command = ServiceManager.Commands.FindCommand(commandName, commandGroup);
			if (command != null)
			{
				status = this.InvokeCommand(command, instance);
			}

			return status;
		}
		#endregion

		#region Methods of the ICommandTarget
		/// <summary>
		/// Returns the status of the target command.
		/// </summary>
		/// <param name="command">The target command.</param>
		/// <param name="instance">Context.</param>
		/// <returns>
		/// Returns the CommandStatus value that indicates the command status.
		/// </returns>
		public override CommandStatus UpdateCommand(ICommand command, object instance)
		{
			this.CheckInitialized();
			return base.UpdateCommand(command, instance);

		}

		/// <summary>
		/// Invokes the target command.
		/// </summary>
		/// <param name="command">The command name.</param>
		/// <param name="instance">An object that specifies context.</param>
		/// <returns>
		/// Returns the CommandStatus value that indicates the command status.
		/// </returns>
		public override CommandStatus InvokeCommand(ICommand command, object instance)
		{
			this.CheckInitialized();
			return base.InvokeCommand(command, instance);
		}
		#endregion
	}
}

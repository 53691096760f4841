using System;
using System.Collections.Generic;
using Devart.Shell.Core.Commands;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace Devart.Shell.Common
{
	public class CommandTargetHelper : ICommandTarget, ICommandHandlerRegistrator, IDisposable
	{
		private readonly Dictionary<string, Dictionary<string, ICommandHandler>> handlers;

		public CommandTargetHelper()
		{
			handlers = new Dictionary<string, Dictionary<string, ICommandHandler>>(StringComparer.OrdinalIgnoreCase);
		}

		public virtual void RegisterCommandHandler(string commandName, string commandGroup, ICommandHandler handler)
		{
			if (commandName == null)
			{
				throw new ArgumentNullException("commandName");
			}
			if (handler == null)
			{
				UnregisterCommandHandlers(commandName, commandGroup);
				return;
			}
			var groupName = commandGroup ?? string.Empty;
			Dictionary<string, ICommandHandler> groupHandlers;
			if (!handlers.TryGetValue(groupName, out groupHandlers))
			{
				groupHandlers = new Dictionary<string, ICommandHandler>(StringComparer.OrdinalIgnoreCase);
				handlers[groupName] = groupHandlers;
			}
			groupHandlers[commandName] = handler;
		}

		public virtual void RegisterCommandHandlers(string commandName, string commandGroup, CommandHandler invoke, CommandHandler update)
		{
			RegisterCommandHandler(commandName, commandGroup, new GeneralCommandHandler(invoke, update));
		}

		public virtual void UnregisterCommandHandlers(string commandName, string commandGroup)
		{
			if (commandName == null)
			{
				return;
			}
			var groupName = commandGroup ?? string.Empty;
			Dictionary<string, ICommandHandler> groupHandlers;
			if (handlers.TryGetValue(groupName, out groupHandlers))
			{
				groupHandlers.Remove(commandName);
				if (groupHandlers.Count == 0)
				{
					handlers.Remove(groupName);
				}
			}
		}

		public virtual CommandStatus UpdateCommand(ICommand command, object instance)
		{
			ICommandHandler handler;
			var status = FindHandler(command, out handler);
			if (handler != null)
			{
				command.Enabled = true;
				handler.Update(command, ref status, instance);
			}
			return status;
		}

		public virtual CommandStatus InvokeCommand(ICommand command, object instance)
		{
			ICommandHandler handler;
			var status = FindHandler(command, out handler);
			if (handler != null)
			{
				handler.Invoke(command, ref status, instance);
			}
			return status;
		}

		public virtual void Dispose()
		{
			handlers.Clear();
		}

		private CommandStatus FindHandler(ICommand command, out ICommandHandler handler)
		{
			handler = null;
			if (command == null || command.Name == null)
			{
				return CommandStatus.Unsupported;
			}
			Dictionary<string, ICommandHandler> groupHandlers;
			if (!handlers.TryGetValue(command.Group ?? string.Empty, out groupHandlers))
			{
				return CommandStatus.UnknownGroup;
			}
			if (!groupHandlers.TryGetValue(command.Name, out handler))
			{
				return CommandStatus.Unsupported;
			}
			return CommandStatus.Success;
		}
	}
}

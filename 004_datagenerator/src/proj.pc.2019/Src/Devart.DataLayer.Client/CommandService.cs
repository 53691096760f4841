/*
 * Records every command sent to it instead of running it, then later sends the recorded commands
 * through the shell's command service in the order they arrived. InvokeCommand and UpdateCommand
 * both report NotSupported, and handler registration throws. ReplayPendingCommands leaves the list
 * in place, so each call replays the whole list again.
 */
namespace App.Commands
{
    using System;
    using System.Collections.Generic;
    using Devart.Shell;
    using Devart.Shell.Core.Interfaces.Services.Command;

    internal class CommandRouter
        : ICommandTarget
    {
        #region Fields

        private List<PendingCommand> pendingCommands;

        #endregion

        public CommandRouter()
        {
            pendingCommands = new List<PendingCommand>();
        }

        #region ICommandTarget Members

        public string ShortcutContext
        {
            get { return string.Empty; }
        }

        public CommandStatus InvokeCommand(ICommand command, object parameter)
        {
            // The command is stored even though NotSupported is returned, so the caller sees it as
            // unhandled while it waits here for replay.
            pendingCommands.Add(new PendingCommand
            {
                Command = command,
                Parameter = parameter
            });

            return CommandStatus.NotSupported;
        }

        public void RegisterCommandHandlers(string commandGroup, string commandName,
            CommandHandler invokeHandler, CommandHandler updateHandler)
        {
            throw new NotSupportedException();
        }

        public CommandStatus UpdateCommand(ICommand command, object parameter)
        {
            return CommandStatus.NotSupported;
        }

        #endregion

        public void ReplayPendingCommands()
        {
            ICommandService commands = ServiceManager.Commands;
            foreach (PendingCommand pending in pendingCommands)
            {
                // The status returned by the service is ignored, and the list is not cleared after
                // the replay.
                commands.InvokeCommand(pending.Command, pending.Parameter);
            }
        }

        private class PendingCommand
        {
            public ICommand Command;
            public object Parameter;
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("28B8E040-9A6C-42AA-882B-86D1F95F5201")]
	public interface ICommandService : IService
	{
		void RegisterCommandGroup(string commandGroup, Guid ownerId);

		ICommand FindCommand(string commandName, string commandGroup);

		CommandStatus UpdateCommand(ICommand command, object instance = null);

		CommandStatus InvokeCommand(ICommand command, object instance);

		CommandStatus InvokeCommand(string commandName, string commandGroup, object instance = null);
	}
}

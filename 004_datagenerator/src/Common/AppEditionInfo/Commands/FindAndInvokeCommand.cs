/*
 * Looks up a shell command using the two strings given at construction. If the lookup finds one,
 * it is invoked through the command service; otherwise nothing happens.
 */
using Devart.Shell;
using Devart.Shell.Common;

namespace CommandInvoke {
	internal class FindAndInvokeCommand : CommandBase
	{
		string params1;
		string guid;

		public FindAndInvokeCommand(string guid, string params1)
		{
			this.params1 = params1;
			this.guid = guid; 
		}
		
		public override void Execute(object parameter)
		{
			ICommand command = ServiceManager.Commands.FindCommand(params1, guid);
			if (command != null)
			{
				((ICommandTarget)ServiceManager.Commands).InvokeCommand(command, null);
			}
		}
		
	}
}

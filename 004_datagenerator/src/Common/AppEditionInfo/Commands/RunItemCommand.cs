/*
 * Runs a shell command chosen by a start-page item, using the item's subtitle and description as
 * the lookup keys. A found command is invoked while the wait indicator shows.
 */
using Devart.Shell;
using Devart.Shell.Common;
using RecentFiles2;

namespace ItemCommands {
	internal class RunItemCommand : CommandBase
	{
		public RunItemCommand()
		{
		}
		public override void Execute(object parameter)
		{
			var command = (RecentFileViewModel)parameter;
			var cmd = ServiceManager.Commands.FindCommand(command.GetSubtitle(), command.GetDescription());
			if (cmd != null)
			{
				ServiceManager.Wait.Start();
				try
				{
					((ICommandTarget)ServiceManager.Commands).InvokeCommand(cmd, null);
				}
				finally
				{
					ServiceManager.Wait.Stop();
				}
			}
		}
	}
}

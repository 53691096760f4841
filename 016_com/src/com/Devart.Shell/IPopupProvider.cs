using System.Collections.Generic;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace Devart.Shell
{
	public interface IPopupProvider : ICommandTarget, ICommandHandlerRegistrator
	{
		IList<CommandInfo> GetPopupCommands(object item, ICommand command);
	}
}

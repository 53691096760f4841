using Devart.Shell.Core.Interfaces.Services.Command;

namespace Devart.Shell.Core.Commands
{
  /// <summary>
  /// Command handler with default invoke/status update logic.
  /// </summary>
  public class GeneralCommandHandler : ICommandHandler
  {
    private readonly CommandHandler invo;
    private readonly CommandHandler stat;

    /// <summary>
    /// Create command handler.
    /// </summary>
    /// <param name="invokeAction">Invoke action</param>
    /// <param name="updateAction">Optional status update action</param>
    public GeneralCommandHandler( CommandHandler invokeAction, CommandHandler updateAction = null )
    {
      invo = invokeAction;
      stat = updateAction;
    }

    /// <summary>
    /// Invoke actions.
    /// </summary>
    /// <param name="command">source command</param>
    /// <param name="status">command status</param>
    /// <param name="instance">command sender</param>
    public void Invoke( ICommand command, ref CommandStatus status, object instance )
    {
      invo?.Invoke(command, ref status, instance);
    }

    /// <summary>
    /// Update command status.
    /// </summary>
    /// <param name="command">source command</param>
    /// <param name="status">command status</param>
    /// <param name="instance">command sender</param>
    public void Update( ICommand command, ref CommandStatus status, object instance )
    {
      stat?.Invoke(command, ref status, instance);
    }
  }
}

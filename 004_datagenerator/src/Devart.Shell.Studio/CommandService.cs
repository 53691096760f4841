using System;
using System.Collections.Generic;
using Devart.Shell.Common;
using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell.Studio
{
  public class CommandService : ICommandService, ICommandTarget, IFilterCommands, ICommandsIntegration
  {
    private readonly Dictionary<string, StudioCommand> commands = new Dictionary<string, StudioCommand>(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, Guid> groups = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);
    private readonly List<ICommandTarget> filters = new List<ICommandTarget>();

    public CommandService(CommandTargetHelper target)
    {
      Target = target;
    }

    public CommandTargetHelper Target { get; private set; }

    public IEnumerable<StudioCommand> Commands
    {
      get { return commands.Values; }
    }

    private static string Key(string commandName, string commandGroup)
    {
      return commandGroup + "." + commandName;
    }

    public void Add(string commandName, string commandGroup, string category, string text, string toolTip, int imageId, CommandBehaviour behaviour = CommandBehaviour.Default)
    {
      commands[Key(commandName, commandGroup)] = new StudioCommand(commandName, commandGroup, category, text, toolTip, imageId, behaviour);
    }

    public bool Contains(string commandName, string commandGroup)
    {
      return commands.ContainsKey(Key(commandName, commandGroup));
    }

    public void AddGroup(string commandGroup)
    {
      if (!groups.ContainsKey(commandGroup))
        groups[commandGroup] = Guid.Empty;
    }

    public bool ContainsGroup(string commandGroup)
    {
      return groups.ContainsKey(commandGroup);
    }

    public void AddCommandsFilter(ICommandTarget filter)
    {
      filters.Add(filter);
    }

    public void RegisterCommandGroup(string commandGroup, Guid ownerId)
    {
      groups[commandGroup] = ownerId;
    }

    public ICommand FindCommand(string commandName, string commandGroup)
    {
      StudioCommand command;
      return commands.TryGetValue(Key(commandName, commandGroup), out command) ? command : null;
    }

    public CommandStatus UpdateCommand(ICommand command, object instance = null)
    {
      foreach (ICommandTarget filter in filters)
      {
        CommandStatus filtered = filter.UpdateCommand(command, instance);
        if (filtered != CommandStatus.Processed)
          return filtered;
      }
      command.Enabled = false;
      return Target.UpdateCommand(command, instance);
    }

    public CommandStatus InvokeCommand(ICommand command, object instance)
    {
      foreach (ICommandTarget filter in filters)
      {
        CommandStatus filtered = filter.InvokeCommand(command, instance);
        if (filtered != CommandStatus.Processed)
          return filtered;
      }
      if (UpdateCommand(command, instance) != CommandStatus.Ok || !command.Enabled)
        return CommandStatus.Unsupported;
      return Target.InvokeCommand(command, instance);
    }

    public CommandStatus InvokeCommand(string commandName, string commandGroup, object instance = null)
    {
      ICommand command = FindCommand(commandName, commandGroup);
      return command == null ? CommandStatus.Unsupported : InvokeCommand(command, instance);
    }

    public void Load()
    {
    }

    public void Unload()
    {
    }
  }
}

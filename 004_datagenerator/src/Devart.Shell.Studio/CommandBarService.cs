using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class CommandBarService : ICommandBarService
  {
    public class BarControl
    {
      public CommandBarControlType Type;
      public string CommandName;
      public string CommandGroup;
      public int Position;
      public string PopupBar;
      public CommandBarItemFlags Flags;
    }

    public class CommandBar
    {
      public CommandBarType Type;
      public string Name;
      public string Caption;
      public string ParentBar;
      public int Position;
      public bool Visible;
      public readonly List<BarControl> Controls = new List<BarControl>();
    }

    private readonly Dictionary<string, CommandBar> bars = new Dictionary<string, CommandBar>(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<Type, IPopupProvider> popupProviders = new Dictionary<Type, IPopupProvider>();

    public readonly Dictionary<string, Func<IEnumerable<ToolStripItem>>> PopupItems = new Dictionary<string, Func<IEnumerable<ToolStripItem>>>(StringComparer.OrdinalIgnoreCase);

    public CommandBar FindBar(string name)
    {
      CommandBar bar;
      return name != null && bars.TryGetValue(name, out bar) ? bar : null;
    }

    public IEnumerable<CommandBar> GetChildBars(string parentBar)
    {
      return bars.Values.Where(b => string.Equals(b.ParentBar, parentBar, StringComparison.OrdinalIgnoreCase)).OrderBy(b => b.Position);
    }

    public IEnumerable<CommandBar> Toolbars
    {
      get { return bars.Values.Where(b => b.Type == CommandBarType.Toolbar).OrderBy(b => b.Position); }
    }

    public void AddCommandBar(CommandBarType type, string name, string caption, string parentBar, int position, bool visible)
    {
      CommandBar bar = new CommandBar { Type = type, Name = name, Caption = caption, ParentBar = parentBar, Position = position, Visible = visible };
      CommandBar placed = FindBar(name);
      if (placed != null)
        bar.Controls.AddRange(placed.Controls);
      bars[name] = bar;
    }

    public void AddCommandBar(CommandBarType type, string name, string caption, string parentBar, int position, bool visible, string commandName, string commandGroup, Guid uiContext)
    {
      AddCommandBar(type, name, caption, parentBar, position, visible);
    }

    public void AddBarControl(CommandBarControlType type, string commandName, string commandGroup, string barName, int position, string popupBar = null)
    {
      AddBarControl(type, commandName, commandGroup, barName, position, popupBar, CommandBarItemFlags.None);
    }

    public void AddBarControl(CommandBarControlType type, string commandName, string commandGroup, string barName, int position, int width, CommandBarItemFlags flags)
    {
      AddBarControl(type, commandName, commandGroup, barName, position, null, flags);
    }

    public void AddBarControl(CommandBarControlType type, string commandName, string commandGroup, string barName, int position, string popupBar, CommandBarItemFlags flags)
    {
      CommandBar bar = FindBar(barName);
      if (bar == null)
      {
        bar = new CommandBar { Type = CommandBarType.Menu, Name = barName, Visible = true };
        bars[barName] = bar;
      }
      bar.Controls.RemoveAll(c => c.CommandName == commandName && c.CommandGroup == commandGroup);
      bar.Controls.Add(new BarControl { Type = type, CommandName = commandName, CommandGroup = commandGroup, Position = position, PopupBar = popupBar, Flags = flags });
      bar.Controls.Sort((a, b) => a.Position.CompareTo(b.Position));
    }

    public void RegisterPopupProvider(Type type, IPopupProvider provider)
    {
      popupProviders[type] = provider;
    }

    public IPopupProvider GetPopupProvider(Type type)
    {
      IPopupProvider provider;
      return popupProviders.TryGetValue(type, out provider) ? provider : null;
    }

    public void ShowPopup(Point position, object item, IPopupProvider popupProvider)
    {
      ContextMenuStrip menu = new ContextMenuStrip();
      foreach (CommandInfo info in popupProvider.GetPopupCommands(item, null).OrderBy(i => i.Position))
      {
        ICommand command = info.Command;
        if (popupProvider.UpdateCommand(command, item) == CommandStatus.Ok && command.Visible)
          menu.Items.Add(new ToolStripMenuItem(command.Text, null, (s, e) => popupProvider.InvokeCommand(command, item)) { Enabled = command.Enabled });
      }
      menu.Show(position);
    }

    public void Load()
    {
    }

    public void Unload()
    {
    }
  }
}

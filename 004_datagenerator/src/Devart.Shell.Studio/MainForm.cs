using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class MainForm : Form
  {
    public const string MainMenuBar = "CRMainMenu";

    private readonly CommandService commands;
    private readonly CommandBarService commandBars;

    public MainForm(string caption, CommandService commands, CommandBarService commandBars)
    {
      this.commands = commands;
      this.commandBars = commandBars;
      Text = caption;
      Width = 1024;
      Height = 700;
      StartPosition = FormStartPosition.CenterScreen;
      IsMdiContainer = true;
      MainMenu = new MenuStrip();
      StatusBar = new StatusStrip();
      ToolStripStatusLabel statusText = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
      ToolStripStatusLabel statusPosition = new ToolStripStatusLabel();
      StatusBar.Items.Add(statusText);
      StatusBar.Items.Add(statusPosition);
      Controls.Add(StatusBar);
      StatusBarService status = ServiceManager.StatusBar as StatusBarService;
      if (status != null)
      {
        EventHandler show = (s, e) =>
        {
          statusText.Text = status.Text;
          statusPosition.Text = status.Line > 0 ? string.Format("Ln {0}  Col {1}  Ch {2}", status.Line, status.Column, status.Character) : string.Empty;
        };
        status.Changed += show;
        Disposed += (s, e) => status.Changed -= show;
        show(status, EventArgs.Empty);
      }
      foreach (CommandBarService.CommandBar bar in commandBars.Toolbars.Where(b => b.Visible))
        Controls.Add(BuildToolbar(bar));
      foreach (CommandBarService.CommandBar bar in commandBars.GetChildBars(MainMenuBar))
        MainMenu.Items.Add(BuildMenu(bar.Caption, bar.Name));
      Controls.Add(MainMenu);
      MainMenuStrip = MainMenu;
      IOptionService options = ServiceManager.Options;
      if (options?.GetOptionGroup("Shell") != null)
      {
        EventHandler<OptionsChangedEventArgs> showStatusBar = (s, e) => StatusBar.Visible = (bool)options.GetValue("Shell", "ShowStatusBar");
        options.OptionsChanged += showStatusBar;
        Disposed += (s, e) => options.OptionsChanged -= showStatusBar;
        showStatusBar(options, null);
      }
      LicenseBadge = new ToolStripStatusLabel { Visible = false };
      StatusBar.Items.Add(LicenseBadge);
      ServiceManager.Events?.GetEvent<LicenseInfoEvent>().Subscribe(ShowLicenseInfo);
      Disposed += (s, e) => ServiceManager.Events?.GetEvent<LicenseInfoEvent>().Unsubscribe(ShowLicenseInfo);
    }

    public ToolStripStatusLabel LicenseBadge { get; private set; }

    private void ShowLicenseInfo(LicenseInfoEventArgs info)
    {
      LicenseBadge.Text = info.User;
      LicenseBadge.Image = info.ImageCircle?.Value;
      LicenseBadge.ToolTipText = string.Join(Environment.NewLine, new[] { info.User, info.Email, info.SubscriptionText }.Where(t => !string.IsNullOrEmpty(t)));
      LicenseBadge.Visible = true;
    }

    public MenuStrip MainMenu { get; private set; }

    public StatusStrip StatusBar { get; private set; }

    private ToolStripMenuItem BuildMenu(string caption, string barName)
    {
      ToolStripMenuItem menu = new ToolStripMenuItem(caption);
      menu.DropDownOpening += (s, e) => FillPopup(menu, barName);
      CommandBarService.CommandBar bar = commandBars.FindBar(barName);
      if (bar == null)
        return menu;
      var entries = bar.Controls.Select(c => new { c.Position, Control = c, Child = (CommandBarService.CommandBar)null })
        .Concat(commandBars.GetChildBars(barName).Select(b => new { b.Position, Control = (CommandBarService.BarControl)null, Child = b }))
        .OrderBy(e => e.Position);
      foreach (var entry in entries)
      {
        ToolStripItem item = entry.Child != null ? BuildMenu(entry.Child.Caption, entry.Child.Name) : CreateItem(entry.Control, true);
        if (item == null)
          continue;
        if (entry.Control != null && (entry.Control.Flags & CommandBarItemFlags.BeginGroup) != 0 && menu.DropDownItems.Count > 0)
          menu.DropDownItems.Add(new ToolStripSeparator());
        menu.DropDownItems.Add(item);
      }
      return menu;
    }

    private void FillPopup(ToolStripDropDownItem popup, string barName)
    {
      Func<IEnumerable<ToolStripItem>> items;
      if (commandBars.PopupItems.TryGetValue(barName, out items))
      {
        popup.DropDownItems.Clear();
        popup.DropDownItems.AddRange(items().ToArray());
      }
      UpdateItems(popup.DropDownItems);
    }

    private ToolStrip BuildToolbar(CommandBarService.CommandBar bar)
    {
      ToolStrip toolbar = new ToolStrip { Text = bar.Caption, Name = bar.Name };
      foreach (CommandBarService.BarControl control in bar.Controls)
      {
        ToolStripItem item = CreateItem(control, false);
        if (item == null)
          continue;
        if ((control.Flags & CommandBarItemFlags.BeginGroup) != 0 && toolbar.Items.Count > 0)
          toolbar.Items.Add(new ToolStripSeparator());
        toolbar.Items.Add(item);
      }
      EventHandler update = (s, e) => UpdateItems(toolbar.Items);
      Application.Idle += update;
      toolbar.Disposed += (s, e) => Application.Idle -= update;
      return toolbar;
    }

    private ToolStripItem CreateItem(CommandBarService.BarControl control, bool inMenu)
    {
      ICommand command = commands.FindCommand(control.CommandName, control.CommandGroup);
      if (command == null)
        return null;
      string text = string.IsNullOrEmpty(command.Text) ? command.Name : command.Text;
      if (control.PopupBar != null && inMenu)
      {
        ToolStripMenuItem popup = BuildMenu(text, control.PopupBar);
        popup.Tag = command;
        return popup;
      }
      if (control.PopupBar != null)
      {
        ToolStripSplitButton split = new ToolStripSplitButton(text) { Tag = command, ToolTipText = (command as StudioCommand)?.ToolTip };
        split.DropDownItems.AddRange(BuildMenu(text, control.PopupBar).DropDownItems.Cast<ToolStripItem>().ToArray());
        split.DropDownOpening += (s, e) => FillPopup(split, control.PopupBar);
        split.ButtonClick += (s, e) => commands.InvokeCommand(command, null);
        return split;
      }
      ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem(text) : new ToolStripButton(text);
      item.Tag = command;
      item.ToolTipText = (command as StudioCommand)?.ToolTip;
      item.Click += (s, e) => commands.InvokeCommand(command, null);
      return item;
    }

    public void UpdateItems(ToolStripItemCollection items)
    {
      foreach (ToolStripItem item in items)
      {
        ICommand command = item.Tag as ICommand;
        if (command == null)
          continue;
        commands.UpdateCommand(command, null);
        item.Enabled = command.Enabled;
        item.Visible = command.Visible;
      }
    }
  }
}

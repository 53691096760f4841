using System;
using System.Collections.Generic;
using System.Windows.Forms;
using bs;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Studio;
using Xunit;

namespace Tests.Controls
{
  public class ToolWindowControlTests
  {
    private const string ToolWindowId = "8E4B1C2D-6F3A-4A57-9C0E-2D7B5A913F60";

    private class TestCommand : ICommand
    {
      public TestCommand(string group, string name)
      {
        Group = group;
        Name = name;
      }

      public string Name { get; }
      public string Group { get; }
      public string Text => Name;
      public int ImageId => 0;
      public string ToolTip => null;
      public System.Drawing.Image Image => null;
      public bool Enabled { get; set; }
      public bool Visible { get; set; }
      public bool Checked { get; set; }
    }

    public class TargetBox : TextBox, ICommandTarget
    {
      public List<string> Invoked { get; } = new List<string>();

      public CommandStatus UpdateCommand(ICommand command, object instance)
      {
        return CommandStatus.Unhandled;
      }

      public CommandStatus InvokeCommand(ICommand command, object instance)
      {
        Invoked.Add(command.Name);
        return CommandStatus.Done;
      }
    }

    [ToolWindow(Id = ToolWindowId)]
    public class ResultsWindow : ToolWindowControl
    {
      public ResultsWindow()
      {
        Controls.Add(Box);
        RegisterCommandHandlers("Refresh", "Results", (ICommand command, ref CommandStatus status, object data) => Refreshed++, null);
      }

      public TargetBox Box { get; } = new TargetBox();

      public int Refreshed { get; private set; }
    }

    private class TestShell : StudioShell
    {
      public TestShell(StudioInitParameters parameters)
        : base(parameters)
      {
      }
    }

    [Fact]
    public void ToolWindowContentShowsInTheShellAndRoutesCommandsToItsHandlerThenToItsActiveControl()
    {
      ResultsWindow control = null;
      bool shownInMainForm = false;
      CommandStatus own = CommandStatus.Failed, routed = CommandStatus.Failed;
      EventHandler show = null;
      show = (s, e) =>
      {
        Application.Idle -= show;
        IToolWindow window = ServiceManager.Windows.FindToolWindow(new Guid(ToolWindowId));
        window.Show();
        control = (ResultsWindow)window.HostedControl;
        shownInMainForm = control.Parent == StudioShell.Current.MainForm && window.Visible && control.Window == window;
        control.ActiveControl = control.Box;
        own = control.InvokeCommand(new TestCommand("Results", "Refresh"), null);
        routed = control.InvokeCommand(new TestCommand("Edit", "Copy"), null);
        ServiceManager.Commands.InvokeCommand("Exit", "Standard");
      };
      using (StudioShell shell = new TestShell(new StudioInitParameters(new ProductInfoProvider()) { ApplicationName = "sytaTor Data Generator" }))
      {
        Application.Idle += show;
        Assert.Equal(0, shell.Run(new string[0]));
      }
      ServiceManager.SyncInvoke = null;

      Assert.True(shownInMainForm);
      Assert.Equal(CommandStatus.Done, own);
      Assert.Equal(1, control.Refreshed);
      Assert.Equal(CommandStatus.Done, routed);
      Assert.Equal(new[] { "Copy" }, control.Box.Invoked);
    }
  }
}

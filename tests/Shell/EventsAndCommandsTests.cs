using System.Collections.Generic;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Core.Events;
using Devart.Shell.Core.Interfaces.Services.Command;
using Xunit;

namespace Tests.Shell
{
  public class EventsAndCommandsTests
  {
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

    [Fact]
    public void EventReachesSubscribersThatAcceptItUntilUnsubscribed()
    {
      NewDefaultDocumentEvent documentEvent = new NewDefaultDocumentEvent();
      List<object> all = new List<object>();
      List<object> filtered = new List<object>();
      System.Action<object> onAll = all.Add;
      documentEvent.Subscribe(onAll, true);
      documentEvent.Subscribe(filtered.Add, ThreadOption.PublisherThread, true, payload => payload is string);

      documentEvent.Publish("sql");
      documentEvent.Publish(42);
      documentEvent.Unsubscribe(onAll);
      documentEvent.Publish("late");

      Assert.Equal(new object[] { "sql", 42 }, all);
      Assert.Equal(new object[] { "sql", "late" }, filtered);
    }

    [Fact]
    public void CommandTargetHelperRoutesToRegisteredHandlers()
    {
      CommandTargetHelper target = new CommandTargetHelper();
      List<object> invoked = new List<object>();
      target.RegisterCommandHandlers("Save", "File",
        (ICommand command, ref CommandStatus status, object instance) => invoked.Add(instance),
        (ICommand command, ref CommandStatus status, object instance) => command.Enabled = instance != null);
      TestCommand save = new TestCommand("File", "Save");

      Assert.Equal(CommandStatus.Success, target.UpdateCommand(save, null));
      Assert.False(save.Enabled);
      Assert.Equal(CommandStatus.Success, target.InvokeCommand(save, "doc"));
      Assert.Equal(new object[] { "doc" }, invoked);
      Assert.Equal(CommandStatus.Unsupported, target.InvokeCommand(new TestCommand("File", "Open"), null));
      Assert.Equal(CommandStatus.UnknownGroup, target.InvokeCommand(new TestCommand("Edit", "Save"), null));
      target.UnregisterCommandHandlers("Save", "File");
      Assert.NotEqual(CommandStatus.Success, target.InvokeCommand(save, "doc"));
    }
  }
}

using System.Collections.Generic;
using Devart.Shell;
using Devart.Shell.Core.Data;
using Devart.Shell.Core.Dispatch;
using Xunit;

namespace Tests.Shell
{
  public class DataModelTests
  {
    private class Item : ModelObject
    {
      public void Touch() => OnPropertyChanged("Name");
    }

    [Fact]
    public void BatchedChangesRaiseOneEventOnTheDispatcher()
    {
      ServiceManager.SyncInvoke = new SyncDispatcher();
      try
      {
        DataModel<Item> model = new DataModel<Item>();
        List<string> events = new List<string>();
        model.StructureChanged += (s, e) => events.Add("structure");
        model.StateChanged += (s, e) => events.Add("state");
        List<Item> list = (List<Item>)model.DataSource;
        Item first = new Item(), second = new Item(), third = new Item();

        model.BeginUpdate();
        model.Add(new[] { first, second, third });
        model.Remove(second);
        Assert.Empty(events);
        model.EndUpdate();

        Assert.Equal(new[] { "structure" }, events);
        Assert.Equal(2, list.Count);
        Assert.DoesNotContain(second, list);
        first.Touch();
        Assert.Equal(new[] { "structure", "state" }, events);
        model.Remove(first);
        Assert.Equal(new[] { third }, list);
      }
      finally
      {
        ServiceManager.SyncInvoke = null;
      }
    }

    [Fact]
    public void AThreadSafeTreeNodeHandsOutItsChildrenAsASnapshot()
    {
      TreeModelObject root = new TreeModelObject(true);
      root.Add(new TreeModelObject(true));
      root.Add(new TreeModelObject(true));

      foreach (TreeModelObject child in root)
        child.Parent = null;

      Assert.Equal(0, root.Count);
    }
  }
}

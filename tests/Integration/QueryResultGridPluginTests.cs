using System;
using System.Linq;
using Devart.SytaTor.Integration.Interfaces;
using Devart.SytaTor.Integration.SSMS2012;
using Xunit;

namespace Tests.Integration
{
  public class QueryResultGridPluginTests
  {
    public class CountingPlugin : IQueryResultGridPlugin
    {
      public void Initialize(IQueryResultGridContainer container)
      {
      }
    }

    public class FailingPlugin : IQueryResultGridPlugin
    {
      public FailingPlugin()
      {
        throw new InvalidOperationException("no grid");
      }

      public void Initialize(IQueryResultGridContainer container)
      {
      }
    }

    [Fact]
    public void EachGridGetsNewInstancesOfTheRegisteredPlugins()
    {
      var manager = new QueryResultGridPluginManager();
      manager.RegisterPlugin<CountingPlugin>();
      manager.RegisterPlugin<FailingPlugin>();
      IQueryResultGridPlugin first = manager.GetPlugins().Single();
      IQueryResultGridPlugin second = manager.GetPlugins().Single();
      Assert.IsType<CountingPlugin>(first);
      Assert.NotSame(first, second);
      Assert.Throws<ArgumentException>(() => manager.RegisterPlugin<CountingPlugin>());
    }
  }
}

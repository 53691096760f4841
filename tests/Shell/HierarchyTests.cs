using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Devart.Data.Oracle;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Hierarchy;
using Devart.Shell.Core.Dispatch;
using Xunit;

namespace Tests.Shell
{
  public class HierarchyTests
  {
    private class SchemaNode : Node
    {
      public SchemaNode(object schema, bool isLeaf)
        : base(schema)
      {
        IsAlwaysLeaf = isLeaf;
      }
    }

    private class SchemaHierarchy : HierarchyBase
    {
      public readonly List<object> Loaded = new List<object>();

      public SchemaHierarchy()
        : base(null, false)
      {
      }

      protected override IList CreateChildren(object instance, bool force, CancellationToken cancellation)
      {
        Loaded.Add(instance ?? "server");
        if ("SALES".Equals(instance))
          throw new OracleException("ORA-01031: insufficient privileges");
        return instance == null ? new ArrayList { "HR", "SALES" } : new ArrayList { instance + ".EMP" };
      }

      protected override INode CreateNode(INode parentNode, object instance)
      {
        return new SchemaNode(instance, parentNode != null);
      }

      protected override bool IsSameObject(object newObject, object oldObject)
      {
        return Equals(newObject, oldObject);
      }

      protected override void ChangeNodeObject(INode node, object newObject)
      {
      }
    }

    [Fact]
    public void HierarchyLoadsANodesChildrenWhenAskedAndReportsALoadErrorThroughItsEvent()
    {
      ServiceManager.SyncInvoke = new SyncDispatcher();
      try
      {
        SchemaHierarchy hierarchy = new SchemaHierarchy();
        IList schemas = hierarchy.GetChildren(null);
        Assert.Equal(new[] { "HR", "SALES" }, schemas.Cast<INode>().Select(n => n.Text));
        Assert.Equal(new object[] { "server" }, hierarchy.Loaded);
        INode hr = (INode)schemas[0];
        Assert.Equal("HR.EMP", ((INode)hierarchy.GetChildren(hr)[0]).Text);
        Assert.Equal(new object[] { "server", "HR" }, hierarchy.Loaded);

        List<HierarchyAsyncErrorEventArgs> errors = new List<HierarchyAsyncErrorEventArgs>();
        hierarchy.AsyncError += (s, e) =>
        {
          errors.Add(e);
          e.ErrorAction = HierarchyErrorAction.Continue;
        };
        Assert.Equal(2, hierarchy.GetChildrenRecursive(null).Count);
        HierarchyAsyncErrorEventArgs error = Assert.Single(errors);
        Assert.Equal("SALES", error.Node.Text);
        Assert.Contains("ORA-01031", error.Exception.Message);
        Assert.True(error.CanContinue);
        Assert.Throws<OracleException>(() => hierarchy.GetChildren(error.Node));
      }
      finally
      {
        ServiceManager.SyncInvoke = null;
      }
    }
  }
}

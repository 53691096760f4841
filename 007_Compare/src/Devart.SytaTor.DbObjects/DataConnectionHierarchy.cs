using System.Collections;
using System.Data;
using System.Threading;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Hierarchy;

namespace Devart.SytaTor.DbObjects
{
  public abstract class DataConnectionHierarchy : HierarchyBase, IDataConnectionHierarchy
  {
    protected readonly IDataConnectionSupport connectionSupport;
    protected SchemaType schemaType;

    protected DataConnectionHierarchy(IDataConnectionSupport connectionSupport, bool isAsynchronous)
      : base(null, isAsynchronous)
    {
      this.connectionSupport = connectionSupport;
      schemaType = connectionSupport.SchemaType;
    }

    public virtual SchemaType SchemaType
    {
      get { return schemaType; }
      set { schemaType = value; }
    }

    protected IDbCommand Command { get; set; }

    protected abstract IList DoCreateChildren(object parent, bool refresh, IAsyncOperation operation);

    protected IList CreateChildren(object parent, bool refresh, IAsyncOperation operation)
    {
      return DoCreateChildren(parent, refresh, operation);
    }

    protected override IList CreateChildren(object instance, bool force, CancellationToken cancellation)
    {
      return DoCreateChildren(instance, force, null);
    }

    protected override INode CreateNode(INode parentNode, object instance)
    {
      return new DbObjectNode(instance);
    }

    protected override bool IsSameObject(object newObject, object oldObject)
    {
      IDbObject newDbObject = newObject as IDbObject;
      IDbObject oldDbObject = oldObject as IDbObject;
      if (newDbObject != null && oldDbObject != null)
        return newDbObject.FullName == oldDbObject.FullName;
      return Equals(newObject, oldObject);
    }

    protected override void ChangeNodeObject(INode node, object newObject)
    {
    }

    private class DbObjectNode : Node
    {
      public DbObjectNode(object nodeObject)
        : base(nodeObject)
      {
      }

      public override string Text
      {
        get
        {
          IDbObject dbObject = NodeObject as IDbObject;
          return dbObject != null ? dbObject.Name : base.Text;
        }
      }
    }
  }
}

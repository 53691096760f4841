using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor
{
  public static class PopupProviderUtils
  {
    public static IDataConnectionSupport GetConnectionSupportByObject(object item, bool openConnection)
    {
      item = GetNodeObject(item);
      IDataConnectionSupport connectionSupport = item as IDataConnectionSupport
        ?? (item as IDataConnection)?.ConnectionSupport
        ?? (item as IDbObject)?.ConnectionSupport;
      if (openConnection && connectionSupport != null && !connectionSupport.IsOpen)
        connectionSupport.Open();
      return connectionSupport;
    }

    public static IDbObject GetDatabase(object item)
    {
      IDbObject dbObject = GetNodeObject(item) as IDbObject;
      return dbObject != null && dbObject.ObjectType == "Database" ? dbObject : null;
    }

    public static IDbObject GetDbObject(object item, bool includeDatabase)
    {
      IDbObject dbObject = GetNodeObject(item) as IDbObject;
      return dbObject != null && (includeDatabase || dbObject.ObjectType != "Database") ? dbObject : null;
    }

    private static object GetNodeObject(object item)
    {
      INode node = item as INode;
      return node != null ? node.NodeObject : item;
    }
  }
}

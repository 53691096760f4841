/*
 * Adapts the SSMS Object Explorer service to the add-in's explorer interfaces. The constructor
 * fetches IObjectExplorerService once through the package integration, and the lookups then turn
 * SSMS node information into IDbExplorerNode objects through ObjectExplorerUtils. Tree nodes are
 * mapped back to their node information by reading a ContainedItem member reflectively. Node types
 * are classified from the lower-cased URN path. The current connection is derived from the
 * selected node each time it is read.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

#endregion

namespace Devart.SytaTor.Integration
{
  internal class SmsExplorerService : ISmsExplorerService, IExplorerService
  {
    public Devart.Shell.Common.Hierarchy.IHierarchyWindow HierarchyWindow
    {
      // Always null; this adapter exposes no hierarchy window.
      get { return null; }
    }

    /// <summary>
    /// The null checks in GetSelectedNode and FindNode cover the case where the package integration
    /// returned no service here.
    /// </summary>
    private readonly IObjectExplorerService explorerService;

    public SmsExplorerService()
    {
      IPackageIntegration packageIntegration = Devart.Shell.ServiceManager.GetService<IPackageIntegration>();
      explorerService = packageIntegration.GetService<IObjectExplorerService>();
    }

    public IDbExplorerNode GetSelectedNode()
    {
      if(explorerService == null)
        return null;
      DbExplorerNode dbExplorerNode = null;
      int count;
      // With several nodes selected only nodes[0] becomes the result; with none selected the
      // method returns null.
      explorerService.GetSelectedNodes(out count, out INodeInformation[] nodes);
      if(count >= 1)
      {
        dbExplorerNode = ObjectExplorerUtils.CreateDbExplorerNode(nodes[0]);
      }
      return dbExplorerNode;
    }

    public IDbExplorerNode FindNode(string urn)
    {
      if(explorerService == null)
        return null;
      // A null lookup result is passed on as null rather than wrapped.
      INodeInformation nodeInformation = explorerService.FindNode(urn);
      return nodeInformation == null ? null : ObjectExplorerUtils.CreateDbExplorerNode(nodeInformation);
    }

    public IDbExplorerNode DbExplorerNodeFromTreeNode(TreeNode node)
    {
      INodeInformation nodeContext = this.NodeContext(node);
      return nodeContext == null ? null : ObjectExplorerUtils.CreateDbExplorerNode(nodeContext);
    }

    public NodeType GetNodeType(TreeNode node)
    {
      INodeInformation nodeContext = this.NodeContext(node);
      if(nodeContext == null)
        return NodeType.Unknown;
      // Matching is case-insensitive because the path is lower-cased first; for example a UrnPath
      // of "Server/Database/Table" becomes "server/database/table" and maps to NodeType.Table. Any
      // path not listed yields Unknown.
      string lower = nodeContext.UrnPath.ToLower();
      if(lower == "server")
        return NodeType.Server;
      if(lower == "server/databasesfolder")
        return NodeType.DatabasesFolder;
      if(lower == "server/systemdatabasesfolder")
        return NodeType.SystemDatabasesFolder;
      if(lower == "server/database")
        return NodeType.Database;
      if(lower == "server/database/usertablesfolder")
        return NodeType.UserTablesFolder;
      if(lower == "server/database/table")
        return NodeType.Table;
      if(lower == "server/database/table/column")
        return NodeType.TableColumn;
      if(lower == "server/database/viewsfolder")
        return NodeType.ViewsFolder;
      if(lower == "server/database/view")
        return NodeType.View;
      if(lower == "server/database/usrdbfunctionsfolder")
        return NodeType.UserDefinedFunctionsFolder;
      if(lower == "server/database/userdefinedfunction")
        return NodeType.UserDefinedFunction;
      if(lower == "server/database/storedproceduresfolder")
        return NodeType.StoredProceduresFolder;
      if(lower == "server/database/storedprocedure")
        return NodeType.StoredProcedure;
      if(lower == "server/database/user")
        return NodeType.DbUser;
      return lower == "server/database/role" ? NodeType.DbRole : NodeType.Unknown;
    }

    public TreeView GetObjectExplorerTree()
    {
      // Reads the explorer service's Tree member through ReflectionUtils; the cast throws if that
      // member holds something other than a TreeView.
      return (TreeView) ReflectionUtils.Get<object>(explorerService, "Tree");
    }

    public event DataObjectCreatedEventHandler DataObjectCreated;

    public IDataConnection CurrentConnection
    {
      get
      {
        // Recomputed on every read from the current selection; nothing is cached.
        IDbExplorerNode selectedNode = GetSelectedNode();
        return selectedNode == null ? null : GetConnection(selectedNode);
      }
    }

    public event EventHandler<ConnectionEventArgs> CurrentConnectionChanged;

    public IWindow Window
    {
      get
      {
        // Always null; no window is exposed by this adapter.
        return null;
      }
    }

    public IDbExplorerNode GetNode(TreeNode node)
    {
      // Unlike DbExplorerNodeFromTreeNode, this resolves the item through
      // ObjectExplorerUtils.GetNavigableItem instead of the reflective ContainedItem lookup.
      INavigableItem navigableItem = ObjectExplorerUtils.GetNavigableItem(node);
      return navigableItem == null ? null : ObjectExplorerUtils.CreateDbExplorerNode(navigableItem.Context);
    }

    private IDataConnection GetConnection(IDbExplorerNode node)
    {
      // Prefers a connection already registered with IDataConnectionService that matches the
      // node's connection model; if the service is absent or finds nothing, the node itself is
      // wrapped as a connection.
      return Devart.Shell.ServiceManager.GetService<IDataConnectionService>()?.FindConnection(ConnectionHelper.GetConnectionModel(node)) ?? (IDataConnection) new DataConnectionNodeWrapper(node);
    }

    private void OnDataObjectCreated(IHierarchy hierarchy, INode node, IDataObject dataObject)
    {
      // Raised with the hierarchy as the sender, not this service.
      if(this.DataObjectCreated == null)
        return;
      this.DataObjectCreated(hierarchy, new DataObjectCreatedArgs(node, dataObject));
    }

    private void OnCurrentConnectionChanged(IDataConnection dataConnection)
    {
      if(this.CurrentConnectionChanged == null)
        return;
      this.CurrentConnectionChanged(this, new ConnectionEventArgs(dataConnection));
    }

    private INodeInformation NodeContext(TreeNode node)
    {
      try
      {
        // The null-conditional yields null when the tree node holds no contained item.
        return Devart.Shell.Common.Utils.Accessor.Get<INavigableItem>((object)node, "ContainedItem")?.Context;
      }
      catch(MissingMemberException ex)
      {
        // A tree node type without a ContainedItem member is treated as having no context instead
        // of failing.
        return null;
      }
    }
  }
}

/*
 * Overlays custom icons on SQL Server Management Studio Object Explorer nodes and turns explorer
 * nodes into connection descriptions, reaching private SSMS members by reflection. The manager
 * keeps a list of registered extensions, each with a URN path and an image. It locates each
 * extension's tree node by walking that path down from every hierarchy root and swaps the node's
 * image index, and it reapplies images when a hierarchy finishes loading or the explorer context
 * reports refreshed items. ObjectExplorerUtils builds a DbExplorerNode from a node's ancestor
 * chain and connection. DataConnectionNodeWrapper exposes such a node's connection string as a
 * data connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace Devart.SytaTor.Integration
{
    using Data = Devart.Data;

    internal class ObjectExplorerNodeExtensionManager : IObjectExplorerNodeExtensionManager
    {
        /// <summary>
        /// Per-extension state: the extension, a soft-delete flag and the image index the node had
        /// before the extension's image replaced it.
        /// </summary>
        private class NodeExtensionInfo
        {
            public NodeExtensionInfo(INodeExtension extension)
            {
                NodeExtension = extension;
                // -1 means no original image has been captured yet; SetNodeImage records it on the
                // first node it touches.
                OriginalImage = -1;
            }
            /// <summary>
            /// Set by RemoveExtension and Clear; the entry stays in the list until the
            /// parameterless ProcessNodes restores its node's image and purges it.
            /// </summary>
            public bool Deleted { get; set; }
            public INodeExtension NodeExtension { get; private set; }
            public int OriginalImage { get; set; }
        }

        #region NodeExtensionManager

        private TreeView treeView;
        /// <summary>
        /// Hierarchies currently subscribed to EndAsynchronousUpdate, kept in the same order as the
        /// tree's own dictionary so HierarchiesChanged can compare them by position.
        /// </summary>
        private List<IExplorerHierarchy> hierarchies = new List<IExplorerHierarchy>();
        private List<NodeExtensionInfo> extensions = new List<NodeExtensionInfo>(20);
        /// <summary>
        /// Maps each extension image to its index in the tree's ImageList. Images are only ever
        /// added, so an index stays valid once assigned.
        /// </summary>
        private Dictionary<Image, int> imageMap = new Dictionary<Image, int>();
        /// <summary>
        /// Set when extensions change and cleared by PatchImages; checked on the next expand of a
        /// top-level node.
        /// </summary>
        private bool needPatchImages;
        /// <summary>
        /// Nesting depth of BeginUpdate/EndUpdate; while above zero the parameterless ProcessNodes
        /// does nothing.
        /// </summary>
        private int updateCounter;

        public ObjectExplorerNodeExtensionManager()
        {
            // Subscribes to the tree first and syncs hierarchies that already exist, then hooks
            // the Object Explorer context so refreshed items also get their images reapplied.
            ISmsExplorerService explorerService = (ISmsExplorerService)Shell.ServiceManager.Container.Resolve<IExplorerService>();
            treeView = explorerService.GetObjectExplorerTree();
            treeView.AfterExpand += treeView_AfterExpand;
            SyncHierarchy(treeView);
            var objExplorerService = Shell.ServiceManager.GetService<IPackageIntegration>().GetService<IObjectExplorerService>();
            // The context service type is loaded by name from the SqlStudio SDK assembly; the
            // final true argument makes GetType throw if it is absent, so construction fails
            // rather than running without refresh notifications.
            var serviceType = AddinUtils.GetAssembly("Microsoft.SqlServer.Management.SDK.SqlStudio", false).GetType("Microsoft.SqlServer.Management.IContextService", true, false);
            var oeContext = ((IServiceProvider)objExplorerService).GetService(serviceType);
            INavigationContextProvider oeContextProvider = ReflectionUtils.Get<INavigationContextProvider>(oeContext, "ObjectExplorerContext");
            oeContextProvider.ItemsRefreshed.Event += ItemsRefreshedEvent;
        }

        public void AddExtension(INodeExtension extension)
        {
            // ProcessNodes applies the new image to the node right away when it is already loaded;
            // SetNodeImage adds the image to the ImageList itself if needed.
            extensions.Add(new NodeExtensionInfo(extension));
            ProcessNodes();
            needPatchImages = true;
        }

        public void RemoveExtension(INodeExtension extension)
        {
            // Marks every entry whose extension is the same reference, so an extension added twice
            // is removed in full; ProcessNodes then restores their nodes and drops them.
            extensions.ForEach(nodeExtensionInfo => nodeExtensionInfo.Deleted |= nodeExtensionInfo.NodeExtension == extension);
            ProcessNodes();
            needPatchImages = true;
        }

        /// <summary>
        /// Compares two paths as sets of equal size: [A,B] against [B,A] gives true because order
        /// is not checked, while [A,B] against [A,A] gives false because Intersect yields only one
        /// element against a count of two.
        /// </summary>
        private bool CompareUrnPaths(IEnumerable<IUrnPathHolder> path1, IEnumerable<IUrnPathHolder> path2)
        {
            return path1.Count() == path2.Count() && path1.Intersect(path2).Count() == path2.Count();
        }

        /// <summary>
        /// Matches the path from its last element upward against the context and its parents. For
        /// path [Server, Database, Table] and a Table context whose parents are Database and
        /// Server, each step matches, so the result is true. Ancestors above the path's first
        /// element are ignored. An empty path, or a chain shorter than the path, gives false.
        /// </summary>
        private bool CompareUrnPaths(IEnumerable<IUrnPathHolder> path1, INavigationContext context)
        {
            INodeInformation nodeCtx = context;
            bool res = path1.Any();
            foreach (var path in path1.Reverse())
            {
                if (nodeCtx != null && ((UrnPathHolder)path).Equals(nodeCtx))
                {
                    nodeCtx = nodeCtx.Parent;
                    continue;
                }
                return false;
            }
            return res;
        }

        public INodeExtension FindExtension(IEnumerable<IUrnPathHolder> path)
        {
            // Find can also return an entry already marked Deleted that has not been purged yet.
            return extensions.Find(nodeExtensionInfo => CompareUrnPaths(nodeExtensionInfo.NodeExtension.Path, path))?.NodeExtension;
        }

        public void Clear()
        {
            // Marks everything deleted instead of clearing the list, so ProcessNodes can still put
            // back each node's original image before the entries are removed.
            foreach (var nodeExtensionInfo in extensions)
            {
                nodeExtensionInfo.Deleted = true;
            }
            ProcessNodes();
            needPatchImages = true;
        }

        public void BeginUpdate()
        {
            updateCounter++;
        }

        public void EndUpdate()
        {
            updateCounter--;
            // Only the outermost EndUpdate applies the batched changes. Images are patched first
            // so the imageMap lookups in SetNodeImage succeed.
            if (updateCounter == 0)
            {
                PatchImages();
                ProcessNodes();
            }
        }

        private void ItemsRefreshedEvent(object sender, NodesChangedEventArgs args)
        {
            // Each refreshed node is checked against every live extension. The matching item is
            // reached through the private "source" field and its NavigableItem, and the image
            // change is posted to the tree's UI thread with BeginInvoke.
            foreach (var changedNode in args.ChangedNodes)
            {
                foreach (var extensionInfo in extensions)
                {
                    if (extensionInfo.Deleted || !CompareUrnPaths(extensionInfo.NodeExtension.Path, changedNode))
                        continue;
                    var source = ReflectionUtils.Get<object>(changedNode, "source");
                    var navigationNode = ReflectionUtils.Get<INavigableItem>(source, "NavigableItem");
                    treeView.BeginInvoke((System.Delegate)new Action(() => SetNodeImage(navigationNode, extensionInfo)));
                }
            }
        }

        #endregion //NodeExtensionManager


        private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Only expanding a top-level node can add a new hierarchy, so deeper expansions are
            // ignored.
            if (e.Node.Level != 0)
                return;
            if (needPatchImages)
            {
                PatchImages();
            }

            TreeView treeView = (TreeView)sender;
            SyncHierarchy(treeView);
        }

        private void SyncHierarchy(TreeView treeView)
        {
            // The tree's private "hierarchies" dictionary is the source of truth. When it differs,
            // all old subscriptions are removed before the list is rebuilt, so no hierarchy raises
            // EndAsynchronousUpdate twice.
            var treeHierarchies = ReflectionUtils.Get<Dictionary<string, IExplorerHierarchy>>(treeView, "hierarchies");
            if (HierarchiesChanged(treeHierarchies, hierarchies))
            {
                foreach (var obj in hierarchies)
                {
                    obj.EndAsynchronousUpdate -= EndAsynchronousUpdate;
                }
                hierarchies.Clear();
                foreach (var hier in treeHierarchies.Values)
                {
                    hierarchies.Add(hier);
                    hier.EndAsynchronousUpdate += EndAsynchronousUpdate;
                }
            }
        }

        private bool HierarchiesChanged(Dictionary<string, IExplorerHierarchy> treeHierarchies, List<IExplorerHierarchy> hierarchies)
        {
            // Compares by count, then by reference at each position in enumeration order, so a
            // reordering alone also counts as a change.
            if (treeHierarchies.Count != hierarchies.Count)
                return true;
            int i = 0;
            foreach (var h in treeHierarchies.Values)
            {
                if (h != hierarchies[i++])
                    return true;
            }
            return false;
        }

        private void PatchImages()
        {
            foreach (var extension in extensions)
            {
                // Image does not override equality, so the key is the Image instance; the same
                // bitmap loaded twice takes two slots.
                if (!imageMap.ContainsKey(extension.NodeExtension.Image))
                {
                    treeView.ImageList.Images.Add(extension.NodeExtension.Image);
                    // The index is the last slot because Add appends.
                    imageMap[extension.NodeExtension.Image] = treeView.ImageList.Images.Count - 1;
                }
            }
            needPatchImages = false;
        }

        private void EndAsynchronousUpdate(object sender, EventArgs e)
        {
            // The hierarchy finished loading in the background, so its new nodes are decorated on
            // the UI thread. This overload does not check updateCounter, so it also runs inside a
            // BeginUpdate/EndUpdate block.
            treeView.BeginInvoke((System.Delegate)new Action(() => ProcessNodes((IExplorerHierarchy)sender)));
        }

        private INodeInformation GetNodeInformation(TreeNode node)
        {
            var nodeService = node as IServiceProvider;
            if (nodeService != null)
                return nodeService.GetService(typeof(INodeInformation)) as INodeInformation;
            return null;
        }

        private void ProcessNodes()
        {
            if (updateCounter > 0)
                return;

            // All hierarchies are processed before purging, so deleted entries get one last pass
            // that restores their nodes' original images.
            foreach (var hier in hierarchies)
            {
                ProcessNodes(hier);
            }
            // cleaning of deleted extensions
            extensions.RemoveAll(p => p.Deleted);
        }

        private void ProcessNodes(IExplorerHierarchy hierarchy)
        {
            if (extensions.Count == 0)
                return;

            // Reads the static ItemChangedHandler member of the explorer's NotifyHandler type from
            // the same assembly as the tree view.
            object notifyHandler = ReflectionUtils.Get<object>(treeView.GetType().Assembly.GetType("Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.NotifyHandler"), "ItemChangedHandler");
            foreach (var extension in extensions)
            {
                SetNodeImage(notifyHandler, (TreeNode)hierarchy.Root, extension);
            }
        }

        private IEnumerable<INavigableItem> GetRootNavigableItems(TreeNode rootNode)
        {
            // The root item is the only starting candidate, so an extension path's first element
            // must match the hierarchy root itself.
            yield return ObjectExplorerUtils.GetNavigableItem(rootNode);
        }

        /// <summary>
        /// Consumes one path element per level: it matches the element against the candidates'
        /// Context, then descends into the match's private "Children" list. For path [Server,
        /// Database, Table], Server matches the root, Database one of its children, and Table is
        /// returned. It gives null when any level has no match or its children are not loaded. The
        /// queue must be non-empty on entry, since Dequeue throws on an empty queue.
        /// </summary>
        INavigableItem FindNode(IEnumerable<INavigableItem> children, Queue<IUrnPathHolder> pathQueue)
        {
            var path = pathQueue.Dequeue();
            var node = children.FirstOrDefault(n => ((UrnPathHolder)path).Equals(n.Context));
            if (pathQueue.Count == 0 && node != null)
                return node;
            if (node == null)
                return null;

            children = ReflectionUtils.Get<IList<INavigableItem>>(node, "Children");
            if (children == null)
                return null;

            return FindNode(children, pathQueue);
        }

        private void SetNodeImage(object notifyHandler, TreeNode rootNode, NodeExtensionInfo extensionInfo)
        {
            // A fresh queue is built on each call because FindNode empties it as it descends.
            var path = new Queue<IUrnPathHolder>(extensionInfo.NodeExtension.Path);
            var item = FindNode(GetRootNavigableItems(rootNode), path);
            if (item == null)
                return;
            SetNodeImage(item, extensionInfo);
        }

        private void SetNodeImage(INavigableItem item, NodeExtensionInfo extensionInfo)
        {
            // The navigable item's Tag holds a weak reference to its TreeNode. If the reference is
            // null or the node has been collected, nothing changes.
            var weakReference = (WeakReference)item.Tag;
            if (weakReference != null && weakReference.IsAlive)
            {
                var node = (TreeNode)weakReference.Target;
                // Captured once per extension entry, from the first node it is applied to, and
                // reused to restore that node on removal.
                if (extensionInfo.OriginalImage < 0)
                {
                    extensionInfo.OriginalImage = node.ImageIndex;
                }
                if (!extensionInfo.Deleted && !imageMap.ContainsKey(extensionInfo.NodeExtension.Image))
                {
                    PatchImages();
                }
                // Both indexes are set so the icon does not change when the node is selected. A
                // deleted entry gets the original index back.
                node.SelectedImageIndex = node.ImageIndex = extensionInfo.Deleted ?
                    extensionInfo.OriginalImage :
                    imageMap[extensionInfo.NodeExtension.Image];
            }
        }
    }

    internal static class ObjectExplorerUtils
    {
        public static INavigableItem GetNavigableItem(TreeNode node)
        {
            try
            {
                // Only the explorer's own hierarchy node type carries the private "containedItem"
                // field; any other node gives null.
                if (node.GetType().FullName == "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.ExplorerHierarchyNode")
                    return ReflectionUtils.Get<INavigableItem>(node, "containedItem");
                return null;
            }
            catch
            {
                throw;
            }
        }

        private static readonly int AzureEngineType = 2;

        public static DbExplorerNode CreateDbExplorerNode(INodeInformation nodeInfo)
        {
            var dbNode = new DbExplorerNode();

            try
            {
                // Walks from the node up to the root and pushes a node only when its Context
                // differs from the last one pushed. For contexts T, D, D, S from node to root, the
                // stack gets T, D, S, so the second D is skipped and the server pops first.
                var contextStack = new Stack<INodeInformation>();
                var nodeParam = nodeInfo;
                string context, lastContext = String.Empty;
                while (nodeParam != null)
                {
                    context = nodeParam.Context;
                    if (context != lastContext)
                    {
                        contextStack.Push(nodeParam);
                        lastContext = context;
                    }

                    nodeParam = nodeParam.Parent;
                }

                // GetUIConnection returns null if the node has no readable Connection member; the
                // later getters receive that value as is.
                object connection = GetUIConnection(nodeInfo);
                dbNode.Connection.UIConnection = connection;
                dbNode.Connection.ConnectionString = GetConnectionString(connection);
                dbNode.Connection.ServerName = GetServerName(connection);
                string user;
                string password;
                GetUserPassword(connection, out user, out password);
                dbNode.Connection.User = user;
                dbNode.Connection.Password = password;
                dbNode.Connection.IsAzure = GetIsAzure(connection);
                dbNode.Connection.Type = GetConnectionType(connection);
                // The instance name is read only for SQL Server and Azure SQL connection types.
                if (dbNode.Connection.Type == ConnectionType.MSSQLServer
                    || dbNode.Connection.Type == ConnectionType.SQLServerAzure)
                {
                    dbNode.Connection.InstanceName = GetServerInstance(connection);
                }

                // At least two distinct levels are needed: a Server on top, then a Database below
                // it. Any other shape leaves the database, object and schema fields unset.
                if (contextStack.Count >= 2)
                {
                    string type = GetNodeType(contextStack.Pop().Context);
                    
                    if (type == "Server")
                    {
                        var dbRef = contextStack.Pop();
                        type = GetNodeType(dbRef.Context);

                        if (type == "Database")
                        {
                            type = GetNodeType(nodeInfo.Context);
                            dbNode.DatabaseName = dbRef.Name;
                            dbNode.ObjectName = nodeInfo.Name;
                            dbNode.SchemaName = GetNodeSchema(nodeInfo.Context, type);
                            // True only for the database node itself; a child whose URN type is
                            // also Database but whose parent is a database node is excluded.
                            dbNode.IsDatabaseNode = 
                                GetNodeType(nodeInfo.Context) == "Database" &&
                                GetNodeType(nodeInfo.Parent.Context) != "Database";
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return dbNode;
        }

        private static string GetNodeType(string context)
        {
            try
            {
                // Parses the context string as an Sfc Urn, creating the type by reflection, and
                // returns its Type property.
                return ReflectionUtils.Get<string>(ReflectionUtils.CreateInstance(AddinUtils.CreateType("Microsoft.SqlServer.Management.Sdk.Sfc", "Microsoft.SqlServer.Management.Sdk.Sfc.Urn"), context), "Type");
            }
            catch
            {
                throw;
            }
        }

        private static string GetNodeSchema(string context, string type)
        {
            try
            {
                // Calls Urn.GetAttribute("Schema", type) on the parsed context, which ties the
                // schema lookup to the node's own URN type.
                return ReflectionUtils.Invoke<string>(ReflectionUtils.CreateInstance(AddinUtils.CreateType("Microsoft.SqlServer.Management.Sdk.Sfc", "Microsoft.SqlServer.Management.Sdk.Sfc.Urn"), context), "GetAttribute", "Schema", type);
            }
            catch
            {
                throw;
            }
        }

        private static string GetServerName(object connectionValue)
        {
            return ReflectionUtils.Get<string>(connectionValue, "ServerName");
        }

        private static string GetServerInstance(object connectionValue)
        {
            try
            {
                object conn = ReflectionUtils.Get<object>(connectionValue, "ServerConnection");
                return ReflectionUtils.Get<string>(conn, "ServerInstance");
            }
            catch
            {
                throw;
            }
        }

        private static ConnectionType GetConnectionType(object connectionValue)
        {
            // The ServerType value is read straight into ConnectionType, so the two must line up.
            return ReflectionUtils.Get<ConnectionType>(connectionValue, "ServerType");
        }

        private static string GetConnectionString(object connectionValue)
        {
            return ReflectionUtils.Get<string>(connectionValue, "ConnectionString");
        }

        private static void GetUserPassword(object connectionValue, out string user, out string password)
        {
            try
            {
                user = ReflectionUtils.Get<string>(connectionValue, "UserName");
                password = ReflectionUtils.Get<string>(connectionValue, "Password");
            }
            catch
            {
                throw;
            }
        }

        private static object GetUIConnection(INodeInformation nodeInfo)
        {
            try
            {
                return ReflectionUtils.Get<object>(nodeInfo, "Connection");
            }
            catch
            {
                return null;
            }
        }

        private static bool GetIsAzure(object connectionValue)
        {
            try
            {
                object conn = ReflectionUtils.Get<object>(connectionValue, "ServerConnection");
                object engineType = ReflectionUtils.Get<object>(conn, "DatabaseEngineType");
                // The DatabaseEngineType value is unboxed as int and compared with
                // AzureEngineType. Any reflection or cast failure is treated as not Azure.
                return (int)engineType == AzureEngineType;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Adapts an explorer node's connection to the data connection interfaces. It reads the
    /// connection string from the wrapped node and gets server details by opening its own
    /// connection.
    /// </summary>
    internal class DataConnectionNodeWrapper : IDataConnection, ICloneable, IDataConnectionSupport, IDisposable
    {
        #region constructor

        private readonly IDbExplorerNode node;
        private IServerInformation serverInfo;

        public DataConnectionNodeWrapper(IDbExplorerNode node)
        {
            this.node = node;
        }

        #endregion constructor
        #region IDataConnection Members

        public IDataConnectionSupport ConnectionSupport
        {
            get { return this; }
        }

        public bool GroupObjects
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public Guid Id
        {
            get { throw new NotImplementedException(); }
        }

        public System.Collections.Generic.IDictionary<string, string> SecurityInfo
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsValid
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string Name
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public Guid Provider
        {
            get { throw new NotImplementedException(); }
        }

        public DataConnectionFactory Factory
        {
            get { return new DataConnectionFactory(Provider); }
        }

        public bool ShowAllObjects
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion
        #region IDataConnectionSupport Members

        public bool AllowSchemaTypeChanging
        {
            get { throw new NotImplementedException(); }
        }

        public IAuthenticationProvider AuthenticationProvider
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool CanKillConnection
        {
            get { throw new NotImplementedException(); }
        }

        public string ConnectionString
        {
            get
            {
                return node.Connection.ConnectionString;
            }
            set { throw new NotImplementedException(); }
        }

        public string Database
        {
            // Reports no database; the wrapper works only at server level.
            get { return string.Empty; }
        }

        public IDataConnection DataConnection
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public IDataConnectionModel DataConnectionModel
        {
            get { throw new NotImplementedException(); }
        }

        public event EventHandler Closing;

        public Data.IDbCommandExtension CloneCommand(Data.IDbCommandExtension command)
        {
            throw new NotImplementedException();
        }

        public void Close()
        {
            throw new NotImplementedException();
        }

        public Data.IDbCommandExtension CreateCommand(string commandText)
        {
            return new Devart.Data.SqlServer.SqlCommand(commandText);
        }

        public Data.IDbConnectionExtension CreateConnection(string database = null)
        {
            // Returns a new, unopened connection with no connection string. The database argument
            // is ignored, and the caller must set ConnectionString, as InitServerInfo does.
            return new Devart.Data.SqlServer.SqlConnection();
        }

        public Data.IDbScript CreateScript(string scriptText)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
        }

        public string GetDefaultName()
        {
            throw new NotImplementedException();
        }

        public object GetProperty(string propertyName)
        {
            throw new NotImplementedException();
        }

        public object GetProperty(string propertyName, params object[] args)
        {
            throw new NotImplementedException();
        }

        public object DbObjectManager
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsBusy
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsFatalError(Exception e)
        {
            throw new NotImplementedException();
        }

        public bool IsNameAutoGenerated(string connectionName)
        {
            throw new NotImplementedException();
        }

        public bool IsSameConnection(IDataConnectionSupport connectionSupport)
        {
            throw new NotImplementedException();
        }

        public bool IsOpen
        {
            get { throw new NotImplementedException(); }
        }

        public Task KillConnectionAsync(Data.IDbConnectionExtension connection)
        {
            throw new NotImplementedException();
        }

        public Data.IDbConnectionExtension LockConnection(string database = null)
        {
            throw new NotImplementedException();
        }

        public bool LoginEquivalentTo(IDataConnectionModel dataConnectionModel, params string[] ignoreParameters)
        {
            throw new NotImplementedException();
        }

        public void Open()
        {
            throw new NotImplementedException();
        }

        public Task OpenAsync()
        {
            throw new NotImplementedException();
        }

        public void OpenAsyncCancel()
        {
            throw new NotImplementedException();
        }

        public void Ping()
        {
            throw new NotImplementedException();
        }

        public void RemoveConnection(Data.IDbConnectionExtension connection)
        {
            throw new NotImplementedException();
        }

        public SchemaType SchemaType
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public event EventHandler StateChanged;

        public string ServerIdentity
        {
            get { throw new NotImplementedException(); }
        }

        private void InitServerInfo()
        {
            // The service comes from the SQL provider's container and is given this wrapper.
            // Refreshing needs an open connection, which is disposed right after.
            serverInfo = Shell.ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IServerInformation>(this);
            try
            {
                using (Data.IDbConnectionExtension connection = CreateConnection(null))
                {
                    connection.ConnectionString = ConnectionString;
                    connection.Open();
                    serverInfo.Refresh(connection);
                }
            }
            catch
            {
                //do nothing
            }
        }

        public IServerInformation ServerInformation
        {
            get
            {
                // Initialised lazily on first access, so the connection cost is paid only when
                // server details are needed.
                if (serverInfo == null)
                {
                    InitServerInfo();
                }
                return serverInfo;
            }
        }

        private void RaiseClosingEvent()
        {
            // The null-conditional call makes raising safe when nobody is subscribed.
            Closing?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseStateChanged()
        {
            StateChanged(this, EventArgs.Empty);
        }

        public string ServerVersion
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region interface impl
        public void UnlockConnection(Data.IDbConnectionExtension connection, bool doCommit = true, bool restoreSession = false)
        {
            throw new NotImplementedException();
        }

        public object Clone()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}

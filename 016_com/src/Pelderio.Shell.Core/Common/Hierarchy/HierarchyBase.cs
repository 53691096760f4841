namespace Devart.Shell.Common.Hierarchy {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Threading;
  using System.Windows.Forms;
  using Devart.Shell.Common;

  /// <summary>
  /// Provides a base for hierarchies to handle tree views and to support object hierarchy for level adapters.
  /// </summary>
  public abstract class HierarchyBase : CommandTargetHelper, IHierarchy, IPropertyProvider
  {
    /// <summary>
    /// Delete removes a node; Update gives it a new object and raises NodeChanged.
    /// </summary>
    enum RemoveNodeAction {
      Delete,
      Update
    }

    /// <summary>
    /// Creates a new instance of the <see cref="HierarchyBase"/> class.
    /// </summary>
    /// <param name="images">An object that contains the collection of images used with the new hierarchy.</param>
    /// <param name="isAsynchronous">Tells whether the hierarchy supports asynchronous initialization or not.</param>
    protected HierarchyBase(IImageCollection images, bool isAsynchronous) {
      this.images = images;
      this.isAsynchronous = isAsynchronous;
      syncInvoke = ServiceManager.SyncInvoke;
      // These handlers are created once and attached to every loader and refresher the hierarchy
      // creates.
      refreshStatusChanged = new EventHandler<AsyncOperationEventArgs>(OnRefreshStatusChanged);
      asyncError = new EventHandler<AsyncExceptionEventArgs>(OnAsyncOperationFailed);
      CanDeleteNodeObject = true;
    }

    /// <summary>
    /// Creates actual node data.
    /// </summary>
    /// <param name="instance">Data to create node from.</param>
    /// <param name="force"><see langword="true"/> to force the node to update its data; otherwise, <see langword="false"/>.</param>
    /// <param name="cancellation"> Instance of the <see cref="CancellationToken"/> object.</param>
    protected abstract IList CreateChildren(object instance, bool force, System.Threading.CancellationToken cancellation);

    /// <summary>
    /// Creates a new <see cref="INode"/> object.
    /// </summary>
    /// <param name="parentNode"><see cref="INode"/> object to be a parent node.</param>
    /// <param name="instance">Data to create node from.</param>
    /// <returns>Created <see cref="INode"/> object.</returns>
    protected abstract INode CreateNode(INode parentNode, object instance);

    /// <summary>
    /// Determines whether the specified objects are the same.
    /// </summary>
    /// <param name="newObject">New instance of object to compare.</param>
    /// <param name="oldObject">old instance of object to compare.</param>
    /// <returns><see langword="true"/> if the specified objects are the same; otherwise, <see langword="false"/>.</returns>
    protected abstract bool IsSameObject(object newObject, object oldObject);

    /// <summary>
    /// Changes the object of a node.
    /// </summary>
    /// <param name="node">The node with object to change.</param>
    /// <param name="newObject">New object.</param>
    protected abstract void ChangeNodeObject(INode node, object newObject);

    #region Node children

    INode nodesRoot;

    #endregion

    #region Common Hierarchy methods

    /// <summary>
    /// Maps object identifiers to their nodes or node sites.
    /// </summary>
    protected System.Collections.Hashtable nodeSites = new System.Collections.Hashtable();

    /// <summary>
    /// The object used to raise events on the user interface thread.
    /// </summary>
    protected IDispatcher syncInvoke;

    /// <summary>
    /// Indicates whether the current refresh operation was stopped by the user.
    /// </summary>
    protected bool abortedByUser;

    /// <summary>
    /// Indicates whether the refresh command is allowed.
    /// </summary>
    protected bool allowRefreshMenu = true;

    /// <summary>
    /// Indicates whether the delete command is allowed.
    /// </summary>
    protected bool allowDeleteMenu = true;

    /// <summary>
    /// Indicates whether the rename command is allowed.
    /// </summary>
    protected bool allowRenameMenu = true;

    /// <summary>
    /// Indicates whether the properties command is allowed.
    /// </summary>
    protected bool allowPropertiesMenu = true;

    /// <summary>
    /// Nodes whose children were just loaded, waiting for NodeChildrenInvalidated.
    /// </summary>
    Stack nodesWithInvalidatedChildren = new Stack();
    readonly object syncRoot = new object();
    int refreshOperationCount;
    bool hierarchyHasErrors = false;
    bool allowRefreshTemporary;
    bool isAsynchronous;
    int synchronizationNestedCount;
    bool canDeleteNodeObject;
    readonly IImageCollection images;
    IHierarchyWindow hierarchyWindow = null;
    /// <summary>
    /// Node events queued during a refresh. OnRefreshed raises them and then sets this to null.
    /// </summary>
    ArrayList invokeOperations;
    HierarchyOperations.LoadChildrenOperation childrenLoader;
    HierarchyOperations.RefreshOperation refresher;
    IAsyncUIOperation refreshOperation;
    EventHandler<AsyncOperationEventArgs> refreshStatusChanged;
    EventHandler<AsyncExceptionEventArgs> asyncError;

    /// <summary>
    /// Occurs when a node is moved.
    /// </summary>
    public event EventHandler<NodeAddedEventArgs> NodeMoved;

    /// <summary>
    /// Occurs when a node is added.
    /// </summary>
    public event EventHandler<NodeAddedEventArgs> NodeAdded;

    /// <summary>
    /// Occurs when a node is changed.
    /// </summary>
    public event EventHandler<NodeEventArgs> NodeChanged;

    /// <summary>
    /// Occurs when the children of a node are invalidated.
    /// </summary>
    public event EventHandler<NodeEventArgs> NodeChildrenInvalidated;

    /// <summary>
    /// Occurs when a node is deleted.
    /// </summary>
    public event EventHandler<NodeEventArgs> NodeDeleted;

    /// <summary>
    /// Occurs when an asynchronous operation fails.
    /// </summary>
    public event EventHandler<HierarchyAsyncErrorEventArgs> AsyncError;

    /// <summary>
    /// Occurs when the children of a node are removed.
    /// </summary>
    public event EventHandler<NodeEventArgs> NodeChildrenRemoved;

    /// <summary>
    /// Occurs when a refresh operation starts.
    /// </summary>
    public event EventHandler<NodeEventArgs> RefreshStarted;

    /// <summary>
    /// Occurs when a refresh operation ends.
    /// </summary>
    public event EventHandler Refreshed;

    /// <summary>
    /// Occurs when an asynchronous operation is canceled.
    /// </summary>
    public event EventHandler Canceled;

    void OnRefreshStatusChanged(object sender, AsyncOperationEventArgs arg) {
      // A failure or completion that follows a cancel request only raises Canceled. Loaded nodes
      // are not reported.
      bool abort = IsAsyncOperationAbortInProgress(arg.AsyncOperation);
      try {
        if (abort && (Canceled != null)) {
          Canceled(this, EventArgs.Empty);
        }

        // asynchronous loading of children was done.
        if (!abort && arg.AsyncOperation == childrenLoader) {
          processInvalidatedNodes();
        }
      }
      finally {
        // Always called, so that the refresh count falls and queued node events are raised.
        OnRefreshed();
      }
    }

    void OnAsyncOperationFailed(object sender, AsyncExceptionEventArgs e) {
      // The failure ends the operation, so the refresh count is lowered here.
      EndRefreshOperationCount();
      if (!IsAsyncOperationAbortInProgress(e.AsyncOperation)) {
        try {
          // Nodes loaded before the failure are still announced before the error is reported.
          if (e.AsyncOperation == childrenLoader)
            processInvalidatedNodes();
        }
        finally {
          OnAsyncError(e.AsyncOperation, e.Exception, false, null);
        }
      }
    }
    #endregion

    #region Public and protected methods
    /// <summary>
    /// Gets a value indicating whether node texts are compared case-sensitively.
    /// </summary>
    protected virtual bool CaseSensitiveNodeText {
      get { return true; }
    }

    /// <summary>
    /// Gets the object used to synchronize access to the hierarchy.
    /// </summary>
    protected virtual object SyncRoot {
      get { return syncRoot; }
    }

    /// <summary>
    /// Gets a value indicating whether a path step can be skipped while expanding a path.
    /// </summary>
    protected virtual bool CanIgnoreStep {
      get { return false; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether node objects are deleted together with nodes.
    /// </summary>
    protected bool CanDeleteNodeObject {
      get { return canDeleteNodeObject; }
      set { canDeleteNodeObject = value; }
    }

    /// <summary>
    /// Returns collection of images used in the hierarchy
    /// </summary>
    /// <value>Collection of images</value>
    public IImageCollection Images {
      get { return images; }
    }

    /// <summary>
    /// Gets or sets the window, which owns the hierarchy.
    /// </summary>
    public IHierarchyWindow HierarchyWindow {
      get { return hierarchyWindow; }
      set { hierarchyWindow = value; }
    }

    /// <summary>
    /// Gets a value that indicates whether any refresh operation is in progress.
    /// </summary>
    /// <returns><see langword="true"/> if some hierarchy is in progress; otherwise, <see langword="false"/>.</returns>
    public bool IsRefreshing {
      get { return refreshOperationCount > 0; }
    }

    /// <summary>
    /// Adds an object to the hierarchy.
    /// </summary>
    /// <param name="instance">The object to add.</param>
    /// <returns>The node created for the object.</returns>
    public virtual INode AddObject(object instance) {
      return null;
    }

    /// <summary>
    /// Updates the nodes that display the specified object.
    /// </summary>
    /// <param name="instance">The modified object.</param>
    public virtual void ModifyObject(object instance) {
      Synchronize();
      try {
        object id = GetObjectId(instance);
        object entry = nodeSites[id];
        INode node = entry as INode;
        bool skipRefresh;
        if (node != null) {
          ChangeNodeObject(node, instance);
          skipRefresh = false;
          // A leaf is marked Current and refreshed only when it is the selected node; non-leaf
          // nodes are always refreshed.
          if (node.IsAlwaysLeaf) {
            SetObjectState(instance, NodeObjectState.Current);
            skipRefresh = HierarchyWindow == null || !HierarchyWindow.IsNodeSelected(node);
          }
          if (!skipRefresh) {
            StartRefresh(node, false);
          }
          // Raised at once, not queued, because this runs outside any refresh.
          nodeChanged(false, node);
          return;
        }
        NodeSite site = entry as NodeSite;
        if (site != null) {
          for (int i = 0; i < site.NodeCount; i++) {
            node = site[i];
            ChangeNodeObject(node, instance);
            if (node.IsAlwaysLeaf) {
              SetObjectState(instance, NodeObjectState.Current);
            }
            else {
              StartRefresh(node, false);
            }
            nodeChanged(false, node);
          }
        }
      }
      finally {
        RestoreSyncState();
      }
    }

    /// <summary>
    /// Returns an array of child nodes of a specified node.
    /// </summary>
    /// <param name="parentNode">Node to get child nodes from.</param>
    /// <returns>Child node array.</returns>
    public IList GetChildren(INode parentNode) {
      IList nodes = null;
      if (parentNode == null || !parentNode.IsAlwaysLeaf) {
        nodes = GetNodes(parentNode);
        if (nodes == null) {
          nodes = InternalLoadChildren(parentNode, false);
        }
      }
      return nodes;
    }

    /// <summary>
    /// Returns a specified child node of a specified node.
    /// </summary>
    /// <param name="parentNode">Node to get a child node from.</param>
    /// <param name="childIndex">Index of a child node.</param>
    /// <returns>Child node.</returns>
    public INode GetChild(INode parentNode, int childIndex) {
      IList nodes = GetChildren(parentNode);
      // An index out of range, or children not loaded yet, gives null.
      if (nodes != null && childIndex >= 0 && childIndex < nodes.Count) {
        return (INode)nodes[childIndex];
      }
      return null;
    }

    /// <summary>
    /// Returns a number of child nodes for a specified node.
    /// </summary>
    /// <param name="parentNode">Node to get a number of child nodes for.</param>
    /// <returns>Child node count.</returns>
    public int GetChildCount(INode parentNode) {
      IList nodes = GetChildren(parentNode);
      // -1 means the node is a leaf or its children are not loaded yet. 0 means it has none.
      if (nodes == null) return -1;
      else return nodes.Count;
    }

    /// <summary>
    /// Returns an array of child nodes for a specified node.
    /// </summary>
    /// <param name="parentNode">Node to get child nodes from.</param>
    /// <returns>Collection of child nodes.</returns>
    public IList GetChildrenRecursive(INode parentNode) {
      IList children = GetAllNestedNodes(parentNode);
      // Missing levels are loaded; levels already loaded are reused.
      if (children == null) {
        children = InternalLoadChildren(parentNode, true);
      }
      return children;
    }

    /// <summary>
    /// Refreshes the specified node and all its child nodes asynchronously.
    /// </summary>
    /// <param name="node">The node to refresh.</param>
    public virtual void StartRefresh(INode node) {
      node = BeforeStartRefresh(node);
      StartRefresh(node, true);
    }
    /// <summary>
    /// Refreshes the specified node and all its child nodes.
    /// </summary>
    /// <param name="node">The node to refresh.</param>
    /// <param name="force"><see langword="true"/> to force the node to update its data; otherwise, <see langword="false"/>.</param>
    public void StartRefresh(INode node, bool force) {
      if (!isAsynchronous) {
        OnRefreshStarted(node);
        try {
          DoRefresh(null, node, force);
        }
        catch (Exception e) {
          OnError(e);
          throw;
        }
        finally {
          OnRefreshed();
        }
      }
      else {
        if (refresher == null) {
          refresher = new HierarchyOperations.RefreshOperation(new HierarchyOperations.RefreshFunction(DoRefresh));
          // The added GUID makes the name unique, so IsRunning finds only this hierarchy's
          // operation.
          refresher.Name += String.Format("HierarchyRefresh_{0}", Guid.NewGuid());
          refresher.Completed += refreshStatusChanged;
          refresher.Canceled += refreshStatusChanged;
          refresher.Failed += asyncError;
        }
        else if (ServiceManager.AsyncOperations.IsRunning(refresher.Name)) {
          // Only one refresh runs at a time. Asking again for the same node is ignored, and asking
          // for another node throws.
          if (refresher.ExpandingNode != node) {
            throw new InvalidOperationException("Hierarchy is busy");
          }
          return;
        }
        OnRefreshStarted(node);
        refresher.ExpandingNode = node;
        refresher.ForceUpdate = force;
        refresher.Start(false);
      }
    }
    /// <summary>
    /// Stops the current refresh operation.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Use this method to stop the asynchronous work that is currently being executed by a hierarchy.
    /// </para>
    /// <para>
    /// If you call this method, and work is not being executed
    /// asynchronously, this method has no effect.
    /// </para>
    /// </remarks>
    public virtual void StopRefresh() {
      if (refresher != null) {
        // The cancelled operations are dropped, so the next request creates fresh ones with new
        // names and is not reported as busy.
        refresher.Cancel();
        refresher = null;
      }
      if (childrenLoader != null) {
        childrenLoader.Cancel();
        childrenLoader = null;
      }
      // Passed to the AsyncError handlers and reset by the next OnRefreshStarted.
      abortedByUser = true;
    }

    /// <summary>
    /// Expands a path by nodes’ texts.
    /// </summary>
    /// <param name="path">Path to expand.</param>
    /// <param name="expand"><strong>True</strong> means expand nodes that don't contain specified <see cref="INode.NodeObject"/>. <strong>False</strong> means do not expand nodes that don't contain specified <see cref="INode.NodeObject"/>.</param>
    /// <param name="exactPath">Shows that whether the path must be expanded in full or its part will be expanded.</param>
    /// <param name="forceExpand">Forces to expand a path that contains nodes marked as <see cref="INode.ShouldUpdateChildren"/>.</param>
    public INode ExpandPath(string path, bool expand, bool exactPath, bool forceExpand) {
      return ExpandPath(GetNodes(null), path, expand, CanIgnoreStep,
        exactPath, forceExpand);
    }

    /// <summary>
    /// Removes all nodes from a hierarchy.
    /// </summary>
    public void ClearHierarchy() {
      IList nodes = GetNodes(null);
      if (nodes != null) {
        lock (SyncRoot) {
          // The id map is cleared first, while the tree can still be walked through GetNodes;
          // after Clear the walk would find nothing.
          removeFromNodeSites(null, true);
          nodes.Clear();
          SetNodes(null, null, true);
          OnNodeChildrenRemoved(null);
        }
      }
    }

    /// <summary>
    /// Deletes the specified node and its object from the hierarchy.
    /// </summary>
    public virtual void DeleteNode(INode node) {
      // The node is told first whether its object goes too, and then it is removed with all nodes
      // sharing the object.
      node.OnDelete(CanDeleteNodeObject);
      removeNodeObject(false, RemoveNodeAction.Delete, node, null);
    }

    /// <summary>
    /// Deletes the node that displays the specified object.
    /// </summary>
    /// <param name="instance">The object to delete.</param>
    /// <param name="confirm"><see langword="true"/> to ask for confirmation before deleting; otherwise, <see langword="false"/>.</param>
    /// <returns><see langword="true"/> if the node was deleted; otherwise, <see langword="false"/>.</returns>
    public bool DeleteObject(object instance, bool confirm) {
      object id = GetObjectId(instance);
      object entry = nodeSites[id];
      INode node = null;
      if (entry == null) {
        // An object with no node yet gets a node registered here, just so it can be deleted.
        node = InternalCreateNode(null, instance);
      }
      if (node == null) {
        node = entry as INode;
        if (node == null) {
          // When several nodes show the object, the first one is used for confirmation and
          // deletion.
          node = (entry as NodeSite)[0];
        }
      }
      if (!confirm || node.ConfirmDeleteNode()) {
        DeleteNode(node);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Updates the status of the specified node.
    /// </summary>
    /// <param name="node">The node to update.</param>
    public virtual void UpdateNodeStatus(INode node) {
      // Uses the update path with the node's own object, so NodeChanged is raised at once for
      // every node showing that object.
      removeNodeObject(false, RemoveNodeAction.Update, node, node.NodeObject);
    }

    /// <summary>
    /// Synchronizes active work that is being done by a hierarchy asynchronously.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Use <see cref="Synchronize"/> methods, if necessary.
    /// <see cref="Synchronize"/> causes the calling thread
    /// to wait until the active asynchronous work is done.
    /// </para>
    /// <para>
    /// The current synchronization state can be restored by calling
    /// the <see cref="RestoreSyncState"/> method.
    /// </para>
    /// </remarks>
    public void Synchronize() {
      // Calls nest. Only the outermost call waits for the running load and refresh and switches to
      // synchronous mode. Every call that returns normally must be paired with RestoreSyncState.
      if (isAsynchronous || synchronizationNestedCount > 0) {
        if (synchronizationNestedCount == 0) {
          if (childrenLoader != null && ServiceManager.AsyncOperations.IsRunning(childrenLoader.Name))
            childrenLoader.WaitUntilDone();
          if (refresher != null && ServiceManager.AsyncOperations.IsRunning(refresher.Name))
            refresher.WaitUntilDone();

          // When called on the UI thread, this lets events posted with BeginInvoke run before the
          // caller goes on.
          Application.DoEvents();

          // An error recorded by the finished operation is reported once, and the flag is cleared
          // first. The throw happens before the count is raised, which is why callers call
          // Synchronize outside their try/finally.
          if (hierarchyHasErrors) {
            hierarchyHasErrors = false;
            throw new OperationCanceledException();
          }
          // While the count is above zero, loads and refreshes run inline and cancellation checks
          // are off.
          isAsynchronous = false;
        }
        synchronizationNestedCount++;
      }
    }

    /// <summary>
    /// Restores the current synchronization state.
    /// </summary>
    /// <remarks>
    /// A call to the <see cref="Synchronize"/> method increases the current
    /// synchronization state. <see cref="RestoreSyncState"/> restores the previously state.
    /// </remarks>
    public void RestoreSyncState() {
      if (synchronizationNestedCount > 0) {
        synchronizationNestedCount--;
        // Reached only when Synchronize had raised the count, which happens only for an
        // asynchronous hierarchy. So the asynchronous mode is restored only for it.
        if (synchronizationNestedCount == 0)
          isAsynchronous = true;
      }
    }
    /// <summary>
    /// Deletes object specified in a node and all the node's child objects
    /// </summary>
    /// <param name="nodes">Collection of nodes</param>
    public virtual void DeleteNodes(IList<INode> nodes) {
      OnRefreshStarted(null);
      try {
        if (invokeOperations == null)
          invokeOperations = new ArrayList();

        for (int i = 0; i < nodes.Count; i++) {
          INode node = nodes[i];
          node.OnDelete(CanDeleteNodeObject);
          // The base OnRefreshStarted has just raised the refresh count, so IsRefreshing is true
          // here. The deletions are deferred, each removes only its own node from a shared site,
          // and OnRefreshed raises the events.
          removeNodeObject(IsRefreshing, RemoveNodeAction.Delete, node, null);
        }
      }
      finally {
        OnRefreshed();
      }
    }

    /// <summary>
    /// Gets a value indicating whether to allow refreshing a node that has never been expanded and its node state has been changed.
    /// </summary>
    /// <param name="node">The node that should be refreshed.</param>
    /// <returns><see langword="true"/> if allow refreshing a node; otherwise, <see langword="false"/>.</returns>
    protected virtual bool AllowRefreshNotExpandedNode(INode node) {
      return false;
    }

    /// <summary>
    /// Expands a path by nodes’ texts.
    /// </summary>
    /// <param name="nodes">Root nodes.</param>
    /// <param name="path">Path to expand.</param>
    /// <param name="expand"><strong>True</strong> means expand nodes that don't contain specified <see cref="INode.NodeObject"/>. <strong>False</strong> means do not expand nodes that don't contain specified <see cref="INode.NodeObject"/>.</param>
    /// <param name="canIgnoreStep">Shows that whether the path can contain additional steps, if accurate path is not specified.</param>
    /// <param name="exactPath">Shows that whether the path must be expanded in full or its part will be expanded.</param>
    /// <param name="forceExpand">Forces to expand a path that contains nodes marked as <see cref="INode.ShouldUpdateChildren"/>.</param>
    protected virtual INode ExpandPath(IList nodes, string path, bool expand, bool canIgnoreStep,
      bool exactPath, bool forceExpand) {
      if (String.IsNullOrEmpty(path)) {
        return null;
      }
      Synchronize();
      INode res = null;
      try {
        if (nodes != null) {
          string[] nodePath = path.Split(new char[] { '\u0001' });
          int i;
          int j = 0;
          bool found;
          bool ignored = false;
          do {
            found = false;
            if (nodes == null) {
              break;
            }
            for (i = 0; i < nodes.Count; i++) {
              INode node = nodes[i] as INode;
              if (String.Compare(node.DisplayText, nodePath[j],
                CaseSensitiveNodeText ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) == 0) {
                // Without expand or forceExpand, finding a collapsed node ends the search with
                // null instead of expanding it.
                if (!forceExpand && !expand && !node.IsExpanded) {
                  return null;
                }
                // Expand path.
                res = node;
                if (j + 1 == nodePath.Length) {
                  if (expand && !node.IsExpanded) {
                    doExpand(node);
                  }
                  return node;
                }
                found = true;
                doExpand(node);
                nodes = GetNodes(node);
                j++;
                break;
              }
            }
            if (!found) {
              if (!ignored && canIgnoreStep) {
                ignored = true;
                found = true;
                if (res != null) {
                  if (!forceExpand && !expand && !res.IsExpanded) {
                    return null;
                  }
                  if (!res.IsExpanded) {
                    doExpand(res);
                  }
                  nodes = GetNodes(res);
                }
                j++;
              }
            }
            else {
              ignored = false;
            }
          } while (found && j < nodePath.Length);
        }
      }
      finally {
        RestoreSyncState();
      }
      // Path not found.
      if (!exactPath) {
        return res;
      }
      return null;
    }

    /// <summary>
    /// Handles some work before node refreshing starts.
    /// </summary>
    /// <param name="node">Node to be refreshed</param>
    /// <returns>Node, which is used for refreshing.</returns>
    protected virtual INode BeforeStartRefresh(INode node) {
      return node;
    }

    /// <summary>
    /// Sets child nodes to a specified node.
    /// </summary>
    /// <param name="node">The node to set children to.</param>
    /// <param name="list">An array of child nodes.</param>
    /// <param name="clearEmpty"><strong>True</strong> value means that if an array of child node is <strong>null</strong>, child node list will be erased; otherwise, <strong>False</strong>.</param>
    protected virtual void SetNodes(INode node, IList list, bool clearEmpty = true) {
      if (node == null) {
        // Null stands for the top level. It maps onto a hidden root node created on first use, and
        // the root's children are stored through the node-based overload.
        if (nodesRoot == null) {
          nodesRoot = InternalCreateNode(null, null);
        }
        SetNodes(nodesRoot, list, true);
      }
    }

    /// <summary>
    /// Return list of child nodes for specified node
    /// </summary>
    /// <param name="node">Node to get child nodes from</param>
    /// <returns>Collection of child nodes </returns>
    protected virtual IList GetNodes(INode node) {
      // Before SetNodes has been called for the top level, there are no top-level nodes and null
      // is returned.
      if (node == null && nodesRoot != null)
        return GetNodes(nodesRoot);
      return null;
    }

    /// <summary>
    /// Gets the object id.
    /// </summary>
    /// <param name="instance">Instance of the object.</param>
    /// <returns>Object id.</returns>
    protected virtual object GetObjectId(object instance) {
      // By default the key is the type, so all instances of one type share one nodeSites entry.
      return instance.GetType();
    }

    /// <summary>
    /// Returns current instance state.
    /// </summary>
    /// <param name="instance">Instance.</param>
    /// <returns>Instance state.</returns>
    protected virtual NodeObjectState GetObjectState(object instance) {
      return NodeObjectState.Unknown;
    }

    /// <summary>
    /// Sets instance state.
    /// </summary>
    /// <param name="instance">Instance</param>
    /// <param name="state">New state.</param>
    protected virtual void SetObjectState(object instance, NodeObjectState state) {
    }

    /// <summary>
    /// Set instance to look like another instance.
    /// </summary>
    /// <param name="newNodeObject">Instance that will be set to conform.</param>
    /// <param name="oldNodeObject">Instance to be conformed to.</param>
    protected virtual void BringToConformity(object newNodeObject, object oldNodeObject) {
    }

    /// <summary>
    /// Creates a new instance of a node of specified hierarchy.
    /// </summary>
    /// <param name="parentNode">Parent node.</param>
    /// <param name="instance">Node instance.</param>
    /// <returns>New instance of a node.</returns>
    protected virtual INode InternalCreateNode(INode parentNode, object instance) {
      INode node = CreateNode(parentNode, instance);
      node.ParentHierarchy = this;

      // The parent is kept if CreateNode has already set one.
      if (node.ParentNode == null) {
        node.ParentNode = parentNode;
      }
      if (instance != null) {
        object id = GetObjectId(instance);
        // Nodes with references share a NodeSite that collects every node of the same object.
        // Other nodes are stored alone and replace any earlier entry for the id.
        if (node.HasReferences) {
          NodeSite site = nodeSites[id] as NodeSite;
          if (site == null) {
            site = new NodeSite(instance, node);
            nodeSites[id] = site;
          }
          else {
            site.AddNode(node);
          }
        }
        else {
          nodeSites[id] = node;
        }
      }
      return node;
    }

    bool IsAsyncOperationAbortInProgress(IAsyncOperation operation) {
      // Always false in synchronous mode and for a null operation, so synchronous work never stops
      // early.
      return isAsynchronous && operation != null && operation.CancelRequested;
    }

    IList expandNodeChildren(IAsyncUIOperation asyncOperation, INode node, bool recursive,
      bool lockSyncRoot, ref HierarchyErrorAction action) {
      bool locked = false;
      try {
        if (lockSyncRoot) {
          while (!locked) {
            if (IsAsyncOperationAbortInProgress(asyncOperation))
              return null;
            // Waits in slices of 500 ms so that a cancel request can end the wait.
            locked = Monitor.TryEnter(SyncRoot, 500);
          }
        }
        if (node != null && node.IsAlwaysLeaf) {
          throw new ArgumentException("Invalid parent node.", "parentNode");
        }
        if (IsAsyncOperationAbortInProgress(asyncOperation))
          return null;
        IList nodeObjects = null;
        if (recursive) {
          // A recursive load reuses children that are already loaded and only creates missing
          // levels.
          nodeObjects = GetNodes(node);
        }
        bool loadNodes = (nodeObjects == null);
        if (loadNodes) {
          try {
            nodeObjects = CreateChildren(node != null ? node.NodeObject : null, false,
              isAsynchronous ? asyncOperation.CancellationToken : CancellationToken.None);
          } catch (System.Data.Common.DbException exception) {
            if (recursive) {
              // In a recursive load, the handler is asked about each failing node until it answers
              // Default. After that, later failures in the same load fail silently. Abort, which
              // is also the answer with no subscriber, cancels the whole load. A skipped node gets
              // an empty child list.
              if (action != HierarchyErrorAction.Default) {
                action = OnAsyncError(asyncOperation, exception, true, node);
              }
              if (action == HierarchyErrorAction.Abort) {
                throw new OperationCanceledException();
              }
              nodeObjects = new ArrayList();
            }
            else {
              // A non-recursive load passes database errors to the caller.
              throw;
            }
          }
        }
        if (IsAsyncOperationAbortInProgress(asyncOperation))
          return null;
        // Generate and update INode object in the nodeObjects collection
        if (nodeObjects != null) {
          for (int i = 0; i < nodeObjects.Count; i++) {
            INode createdNode;
            if (loadNodes) {
              createdNode = InternalCreateNode(node, nodeObjects[i]);
              nodeObjects[i] = createdNode;
            }
            else {
              createdNode = nodeObjects[i] as INode;
            }
            if (IsAsyncOperationAbortInProgress(asyncOperation))
              return null;
          }
        }
        if (IsAsyncOperationAbortInProgress(asyncOperation))
          return null;
        SetNodes(node, nodeObjects, true);
        if (nodeObjects != null && recursive) {
          foreach (INode childNode in nodeObjects) {
            if (recursive && !childNode.IsAlwaysLeaf) {
              // The outer call already holds SyncRoot, so nested calls do not lock again. They
              // share the error action, so a Default answer applies to the whole tree.
              expandNodeChildren(asyncOperation, childNode, recursive, false, ref action);
            }
            if (IsAsyncOperationAbortInProgress(asyncOperation))
              break;
          }
        }
        if (!IsAsyncOperationAbortInProgress(asyncOperation)) {
          // Each node is pushed after its descendants, so popping raises NodeChildrenInvalidated
          // for a parent before its children.
          nodesWithInvalidatedChildren.Push(node);
        }
        return nodeObjects;
      }
      finally {
        if (lockSyncRoot && locked) {
          Monitor.Exit(SyncRoot);
        }
      }
    }

    IList InternalLoadChildren(INode parentNode, bool recursive) {
      // Synchronous path: load, raise NodeChildrenInvalidated, and always balance OnRefreshStarted
      // with OnRefreshed.
      if (!isAsynchronous) {
        OnRefreshStarted(parentNode);
        IList list = null;
        try {
          // Starting from Abort means the first database error in a recursive load is offered to
          // the handler.
          HierarchyErrorAction action = HierarchyErrorAction.Abort;
          list = expandNodeChildren(null, parentNode, recursive, true, ref action);
        }
        catch (Exception e) {
          OnError(e);
          throw;
        }
        finally {
          try {
            processInvalidatedNodes();
          }
          catch (Exception e) {
            OnError(e);
            throw;
          }
          finally {
            OnRefreshed();
          }
        }
        return list;
      }

      if (childrenLoader == null) {
        childrenLoader = new HierarchyOperations.LoadChildrenOperation(new HierarchyOperations.LoadChildrenFunction(expandNodeChildren));
        childrenLoader.Name = String.Format("HierarchyCreateChildren_{0}", Guid.NewGuid());
        childrenLoader.Completed += refreshStatusChanged;
        childrenLoader.Canceled += refreshStatusChanged;
        childrenLoader.Failed += asyncError;
      }
      else if (ServiceManager.AsyncOperations.IsRunning(childrenLoader.Name)) {
        // A load of the same node is already running, so the children arrive later through
        // NodeChildrenInvalidated.
        if (childrenLoader.NodeToExpand != parentNode) {
          throw new InvalidOperationException("Hierarchy is busy");
        }
        return null;
      }
      OnRefreshStarted(parentNode);
      childrenLoader.NodeToExpand = parentNode;
      childrenLoader.Recursive = recursive;
      childrenLoader.Start(false);

      // In asynchronous mode the children are not available yet. Callers get null, and
      // GetChildCount reports -1.
      return null;
    }

    IList GetAllNestedNodes(INode parentNode) {
      IList childNodes = GetNodes(parentNode);
      if (childNodes != null) {
        foreach (INode childNode in childNodes) {
          // A subtree counts as loaded only when every non-leaf descendant has its children
          // loaded; otherwise null is returned.
          if (!childNode.IsAlwaysLeaf && GetAllNestedNodes(childNode) == null) {
            return null;
          }
        }
      }
      return childNodes;
    }

    void doExpand(INode node) {
      node.IsExpanded = true;
      if (hierarchyWindow == null) {
        // With no window attached, nothing else asks for the children, so this loads them.
        GetChildCount(node);
      }
      // Raises NodeChanged for every node showing this object, so views pick up the expanded
      // state.
      UpdateNodeStatus(node);
    }

    /// <summary>
    /// This method is called on node refreshing (can be called asynchronously).
    /// </summary>
    /// <remarks>
    /// If you want to refresh nodes synchronously, just pass null as the <paramref name="operation"/> argument.
    /// </remarks>
    /// <param name="operation"><see cref="IAsyncUIOperation"/> object or <see langword="null" />.</param>
    /// <param name="node">Node to refresh.</param>
    /// <param name="force"><see langword="true"/> means that node will be refreshed even if it was not expanded before; otherwise, <see langword="false"/>.</param>
    protected virtual void DoRefresh(IAsyncUIOperation operation, INode node, bool force) {
      bool locked = false;
      try {
        // We cannot wait infinitely since we can enter a deadlock situation.
        // Every 500 ms we check whether the operation is being aborted
        while (!locked) {
          if (IsAsyncOperationAbortInProgress(operation))
            return;
          locked = Monitor.TryEnter(SyncRoot, 500);
        }
        if (invokeOperations == null)
          invokeOperations = new ArrayList();

        // Kept for refreshNode, which recurses without an operation parameter. It is null in
        // synchronous mode.
        refreshOperation = operation;
        refreshNode(node, force);
      }
      finally {
        if (locked) {
          Monitor.Exit(SyncRoot);
        }
      }
    }

    void refreshNode(INode node, bool force) {
      IAsyncUIOperation refresher = refreshOperation;
      if (node != null) {
        if (node.IsAlwaysLeaf) {
          return;
        }
        // Children loaded under a collapsed node are dropped instead of refreshed, so they are
        // loaded again when the node is expanded.
        if (!AllowRefreshNotExpandedNode(node) && !node.IsExpanded) {
          if (GetNodes(node) != null) {
            removeFromNodeSites(node, false);
            SetNodes(node, null, true);
            OnNodeChildrenRemoved(node);
          }
          return;
        }
      }
      if (IsAsyncOperationAbortInProgress(refresher))
        return;
      object nodeObject = node != null ? node.NodeObject : null;
      IList newObjects = CreateChildren(nodeObject, force,
        isAsynchronous ? refresher.CancellationToken : CancellationToken.None);
      if (IsAsyncOperationAbortInProgress(refresher))
        return;
      // A null result from CreateChildren means the node has no child list; the loaded children
      // are dropped.
      if (newObjects == null) {
        removeFromNodeSites(node, false);
        SetNodes(node, null, false);
        OnNodeChildrenRemoved(node);
        return;
      }
      if (IsAsyncOperationAbortInProgress(refresher))
        return;

      // Compare lists
      INode prevSiblingNode = null;
      IList oldNodes = GetNodes(node);
      int index;
      object newObject, oldObject;
      INode tmp;

      // Merges the fresh child objects into the existing child list in place. After step i,
      // oldNodes[0..i] lines up with newObjects[0..i]. Old [A,B,C] against new [A,C]: A matches at
      // 0; C is found at 2, so B at 1 is deleted, leaving [A,C]. Old [A,C] against new [A,B,C]: B
      // is not found and is inserted at 1.
      for (int i = 0; i < newObjects.Count; i++) {
        // Find in oldObjects
        bool found = false;
        newObject = newObjects[i];
        NodeObjectState state = GetObjectState(newObject);
        index = i;
        if (oldNodes != null) {
          // The search starts at i, not 0, because entries before i are already matched. An object
          // that moved earlier in the list is therefore not found; it is inserted anew and its old
          // node is deleted later.
          for (; index < oldNodes.Count; index++) {
            tmp = (INode)oldNodes[index];
            oldObject = tmp.NodeObject;
            // Objects reporting Unknown or Changed may match an equivalent object through
            // IsSameObject. Any other state matches only the very same reference.
            if ((((state == NodeObjectState.Unknown) || (state == NodeObjectState.Changed)) && IsSameObject(newObject, oldObject)) ||
              ReferenceEquals(oldObject, newObject)) {
              // Object found and its properies where changed
              if (state == NodeObjectState.Changed ||
                (state == NodeObjectState.Unknown && !newObject.Equals(oldObject))) {
                if (!ReferenceEquals(newObject, oldObject))
                  BringToConformity(newObject, oldObject);
                removeNodeObject(true, RemoveNodeAction.Update, tmp, newObject);

                SetObjectState(newObject, NodeObjectState.Current);
              }
              else if (state == NodeObjectState.Unknown)
                removeNodeObject(true, RemoveNodeAction.Update, tmp, newObject);
              // Refreshes the matched subtree with the same force flag. refreshNode returns early
              // for collapsed nodes unless AllowRefreshNotExpandedNode allows them.
              if (!tmp.IsAlwaysLeaf) {
                refreshNode(tmp, force);
              }
              prevSiblingNode = tmp;
              found = true;
              break;
            }
          }
        }
        if (found) {
          // Every old node between i and the match is stale. Each deletion takes its node out of
          // the parent's child list, which should be oldNodes, so the next stale node moves into
          // position i. That is why oldNodes[i] is removed index - i times.
          for (; index > i; index--) {
            removeNodeObject(true, RemoveNodeAction.Delete, (INode)oldNodes[i], null);
          }
        }
        else {
          // Not found, insert new object
          INode newNode = InternalCreateNode(node, newObject);
          // With no child list yet, the new node replaces the raw object in newObjects, and that
          // list becomes the child list at the end.
          if (oldNodes == null)
            newObjects[i] = newNode;
          else
            oldNodes.Insert(i, newNode);
          // Queued rather than raised, because this runs while SyncRoot is held. OnRefreshed
          // raises the queued events later.
          nodeInserted(true, node, prevSiblingNode, newNode);
          prevSiblingNode = newNode;
        }
        if (IsAsyncOperationAbortInProgress(refresher))
          return;
      }
      // Delete nodes that are in the oldNodes collection but not in the newNodes collection
      if (oldNodes != null) {
        // Old nodes past the new count have no counterpart. Each deletion shortens oldNodes, so
        // the index newObjects.Count always points at the next leftover.
        while (oldNodes.Count > newObjects.Count) {
          removeNodeObject(true, RemoveNodeAction.Delete, (INode)oldNodes[newObjects.Count], null);
        }
      }

      if (IsAsyncOperationAbortInProgress(refresher))
        return;

      if (oldNodes == null) {
        oldNodes = newObjects;
      }
      SetNodes(node, oldNodes, true);
    }

    void removeNodeObject(bool lockSyncRoot, RemoveNodeAction action, INode node, object newObject) {
      NodeSite site = null;
      if (node.HasReferences) {
        // Nodes with references are always registered under a NodeSite by InternalCreateNode, so
        // the entry is cast directly.
        site = (NodeSite)nodeSites[GetObjectId(node.NodeObject)];
      }
      if (site != null) {
        int i = 0;
        INode siteNode = node;
        // i advances only when a node stays in the site, because RemoveNode moves the next node
        // into position i.
        while (i < site.NodeCount) {
          siteNode = site[i];
          switch (action) {
            case RemoveNodeAction.Delete:
              // When not deferred, every node showing the same object is deleted. When deferred,
              // as inside a refresh, only the given node is deleted and its site siblings stay.
              if (!lockSyncRoot || ReferenceEquals(siteNode, node)) {
                IList nodes = GetNodes(siteNode.ParentNode);
                if (siteNode != null && nodes != null && nodes.Contains(siteNode)) {
                  nodes.Remove(siteNode);
                }
                site.RemoveNode(siteNode);

                nodeDeleted(lockSyncRoot, siteNode);
              }
              else
                i++;
              break;
            case RemoveNodeAction.Update:
              ChangeNodeObject(siteNode, newObject);
              nodeChanged(lockSyncRoot, siteNode);
              i++;
              break;
          }
        }
        if (action == RemoveNodeAction.Delete)
          removeObjectFromHierarchy(node);
      }
      else {
        switch (action) {
          case RemoveNodeAction.Delete:
            IList childNodes = GetNodes(node.ParentNode);
            if (childNodes != null && childNodes.Contains(node)) {
              childNodes.Remove(node);
            }
            removeObjectFromHierarchy(node);
            nodeDeleted(lockSyncRoot, node);
            break;
          case RemoveNodeAction.Update:
            ChangeNodeObject(node, newObject);
            nodeChanged(lockSyncRoot, node);
            break;
        }
      }
      // Disposal comes last, after the node has left the child list and the id map and its event
      // has been raised or queued.
      if (action == RemoveNodeAction.Delete && node is IDisposable) {
        ((IDisposable)node).Dispose();
      }
    }

    /// <summary>
    /// All descendants are unregistered. The node itself is unregistered only when removeChildren
    /// is true.
    /// </summary>
    void removeFromNodeSites(INode node, bool removeChildren) {
      if (node == null || !node.IsAlwaysLeaf) {
        IList nodes = GetNodes(node);
        if (nodes != null) {
          foreach (INode childNode in nodes) {
            removeFromNodeSites(childNode, true);
          }
        }
      }

      if (node != null && removeChildren) {
        object id = GetObjectId(node.NodeObject);
        object obj = nodeSites[id];
        NodeSite site = obj as NodeSite;
        if (site != null) {
          site.RemoveNode(node);
        }
        if (obj != null) {
          removeObjectFromHierarchy(node);
        }
      }
    }

    void removeObjectFromHierarchy(INode node) {
      object id = GetObjectId(node.NodeObject);
      if (!nodeSites.ContainsKey(id))
        return;
      NodeSite site = nodeSites[id] as NodeSite;
      if (site == null) {
        nodeSites.Remove(id);
        return;
      }
      site.RemoveNode(node);
      // An object's id stays registered while any of its nodes remains in the site.
      if (site.NodeCount == 0) {
        nodeSites.Remove(id);
      }
    }

    /// <summary>
    /// Raises the <see cref="NodeMoved"/> event.
    /// </summary>
    /// <param name="parentNode">Parent node.</param>
    /// <param name="prevSiblingNode">Previous sibling node.</param>
    /// <param name="node">The moved node.</param>
    public virtual void OnNodeMoved(INode parentNode, INode prevSiblingNode, INode node) {
      if (NodeMoved != null) {
        NodeAddedEventArgs args = new NodeAddedEventArgs(this, parentNode, prevSiblingNode, node);
        // BeginInvoke returns before the handlers run on the UI thread.
        if (syncInvoke.InvokeRequired) {
          syncInvoke.BeginInvoke(NodeMoved, new object[] { this, args });
          return;
        }
        NodeMoved(this, args);
      }
    }

    /// <summary>
    /// Raises the <see cref="NodeAdded"/> event.
    /// </summary>
    /// <param name="e">Event data.</param>
    protected virtual void OnNodeAdded(NodeAddedEventArgs e) {
      if (NodeAdded != null) {
        if (syncInvoke.InvokeRequired) {
          syncInvoke.BeginInvoke(NodeAdded, new object[] { this, e });
          return;
        }
        NodeAdded(this, e);
      }
    }

    void nodeInserted(bool deferred, INode parentNode, INode prevSiblingNode, INode node) {
      if (NodeAdded != null) {
        NodeAddedEventArgs args = new NodeAddedEventArgs(this, parentNode, prevSiblingNode, node);
        // Deferred events wait in invokeOperations until OnRefreshed raises them.
        if (deferred) {
          if (invokeOperations == null)
            invokeOperations = new ArrayList();
          invokeOperations.Add(new InternalOperation("NodeAdded", args));
          return;
        }
        OnNodeAdded(args);
      }
    }

    /// <summary>
    /// Raises the <see cref="NodeChanged"/> event.
    /// </summary>
    /// <param name="e">Event data.</param>
    protected virtual void OnNodeChanged(NodeEventArgs e) {
      if (NodeChanged != null) {
        if (syncInvoke.InvokeRequired) {
          syncInvoke.BeginInvoke(NodeChanged, new object[] { this, e });
          return;
        }
        NodeChanged(this, e);
      }
    }

    void nodeChanged(bool deferred, INode node) {
      if (NodeChanged != null) {
        NodeEventArgs args = new NodeEventArgs(this, node);
        if (deferred) {
          if (invokeOperations == null)
            invokeOperations = new ArrayList();
          invokeOperations.Add(new InternalOperation("NodeChanged", args));
          return;
        }
        OnNodeChanged(args);
      }
    }

    /// <summary>
    /// Raises the <see cref="NodeChildrenInvalidated"/> event.
    /// </summary>
    /// <param name="node">The node whose children are invalidated.</param>
    protected virtual void OnNodeChildrenInvalidated(INode node) {
      if (NodeChildrenInvalidated != null) {
        NodeEventArgs args = new NodeEventArgs(this, node);
        if (syncInvoke.InvokeRequired) {
          syncInvoke.BeginInvoke(NodeChildrenInvalidated, new object[] { this, args });
          return;
        }
        NodeChildrenInvalidated(this, args);
      }
    }

    /// <summary>
    /// Raises the <see cref="NodeDeleted"/> event.
    /// </summary>
    /// <param name="e">Event data.</param>
    protected virtual void OnNodeDeleted(NodeEventArgs e) {
      if (NodeDeleted != null) {
        if (syncInvoke.InvokeRequired) {
          syncInvoke.BeginInvoke(NodeDeleted, new object[] { this, e });
          return;
        }
        NodeDeleted(this, e);
      }
    }

    void nodeDeleted(bool deferred, INode node) {
      if (NodeDeleted != null) {
        NodeEventArgs args = new NodeEventArgs(this, node);
        if (deferred) {
          if (invokeOperations == null)
            invokeOperations = new ArrayList();
          invokeOperations.Add(new InternalOperation("NodeDeleted", args));
          return;
        }
        OnNodeDeleted(args);
      }
    }

    /// <summary>
    /// Raises the <see cref="AsyncError"/> event.
    /// </summary>
    /// <param name="asyncOperation">The failed operation.</param>
    /// <param name="exception">The exception that occurred.</param>
    /// <param name="canContinue"><see langword="true"/> if the operation can be continued; otherwise, <see langword="false"/>.</param>
    /// <param name="node">The node being processed.</param>
    /// <returns>The action to take.</returns>
    protected virtual HierarchyErrorAction OnAsyncError(IAsyncOperation asyncOperation, Exception exception, bool canContinue, INode node) {
      // Cancellation is not recorded as an error, so the next Synchronize does not throw for it.
      hierarchyHasErrors = !(exception is OperationCanceledException);
      if (AsyncError != null) {
        HierarchyAsyncErrorEventArgs args = new HierarchyAsyncErrorEventArgs(asyncOperation, exception, canContinue, abortedByUser, node);
        if (syncInvoke.InvokeRequired) {
          // The handler's ErrorAction is needed here, so a cross-thread call waits for the UI
          // thread to finish it.
          IAsyncResult result = syncInvoke.BeginInvoke(AsyncError, new object[] { this, args });
          syncInvoke.EndInvoke(result);
        }
        else {
          AsyncError(this, args);
        }
        // The error is forgiven only when the handler lets the operation go on and does not abort.
        if (args.CanContinue && args.ErrorAction != HierarchyErrorAction.Abort) {
          hierarchyHasErrors = false;
        }
        return args.ErrorAction;
      }
      return HierarchyErrorAction.Abort;
    }

    /// <summary>
    /// Called when an error occurs during a synchronous operation.
    /// </summary>
    /// <param name="e">The exception that occurred.</param>
    protected virtual void OnError(Exception e) {
    }

    /// <summary>
    /// Raises the <see cref="NodeChildrenRemoved"/> event.
    /// </summary>
    /// <param name="node">The node whose children are removed.</param>
    protected virtual void OnNodeChildrenRemoved(INode node) {
      removeFromNodeSites(node, false);
      if (NodeChildrenRemoved != null) {
        NodeEventArgs args = new NodeEventArgs(this, node);
        if (syncInvoke.InvokeRequired) {
          syncInvoke.BeginInvoke(NodeChildrenRemoved, new object[] { this, args });
          return;
        }
        NodeChildrenRemoved(this, args);
      }
    }

    /// <summary>
    /// Raises the <see cref="RefreshStarted"/> event.
    /// </summary>
    /// <param name="node">The node being refreshed.</param>
    protected virtual void OnRefreshStarted(INode node) {
      abortedByUser = false;
      UpdateRefreshOperationCount();
      hierarchyHasErrors = false;
      if (RefreshStarted != null) {
        RefreshStarted(this, new NodeEventArgs(this, node));
      }
    }

    /// <summary>
    /// Raises the deferred node events and the <see cref="Refreshed"/> event.
    /// </summary>
    protected virtual void OnRefreshed() {
      EndRefreshOperationCount();
      try {
        // While the queued events are raised, the "AllowRefresh" property reports false.
        allowRefreshTemporary = true;
        if (invokeOperations != null) {
          foreach (InternalOperation operation in invokeOperations) {
            switch (operation.Name) {
              case "NodeAdded":
                OnNodeAdded((NodeAddedEventArgs)operation.Args);
                break;
              case "NodeDeleted":
                OnNodeDeleted((NodeEventArgs)operation.Args);
                break;
              case "NodeChanged":
                OnNodeChanged((NodeEventArgs)operation.Args);
                break;
            }
          }
          invokeOperations.Clear();
          invokeOperations = null;
        }
      }
      finally {
        allowRefreshTemporary = false;
        // Refreshed is raised even when a queued handler throws.
        if (Refreshed != null) {
          Refreshed(this, EventArgs.Empty);
        }
      }
    }

    void processInvalidatedNodes() {
      try {
        while (nodesWithInvalidatedChildren.Count > 0) {
          OnNodeChildrenInvalidated(nodesWithInvalidatedChildren.Pop() as INode);
        }
      }
      finally {
        // If a handler throws, the remaining entries are dropped, so they are not raised during a
        // later load.
        nodesWithInvalidatedChildren.Clear();
      }
    }

    /// <summary>
    /// Increments <see cref="refreshOperationCount"/> field on every hierarchy refreshing.
    /// </summary>
    void UpdateRefreshOperationCount() {
      refreshOperationCount++;
    }

    void EndRefreshOperationCount() {
      // The count never goes below zero.
      if (refreshOperationCount != 0) {
        refreshOperationCount--;
      }
    }
    #endregion
    #region IPropertyProvider Members
    ///<summary>Checks whether this object supports the specified property</summary>
    ///<returns>true whether this object has the specified property; otherwise, false</returns>
    ///<param name="propertyName">A string containing the name of the property to check</param>
    public bool IsPropertySupported(string propertyName) {
      return propertyName == "AllowRename" ||
          propertyName == "AllowDelete" ||
          propertyName == "AllowRefresh" ||
          propertyName == "AllowProperties";
    }

    ///<summary>Gets the value for the specified property</summary>
    ///<returns>An <see cref="Object"/>, whose value corresponds to the current value of the property specified in the propertyName parameter.</returns>
    ///<param name="propertyName">A string containing the name of the property</param>
    public virtual object GetProperty(string propertyName) {
      switch (propertyName) {
        case "AllowRename":
          return allowRenameMenu;
        case "AllowDelete":
          return allowDeleteMenu;
        case "AllowRefresh":
          // Reported as false while OnRefreshed raises queued events, whatever the stored setting
          // is.
          return allowRefreshMenu && !allowRefreshTemporary;
        case "AllowProperties":
          return allowPropertiesMenu;
        default:
          return null;
      }
    }

    ///<summary>Sets the value for the specified property</summary>
    ///<param name="propertyName">A string containing the name of the property</param>
    ///<param name="value">An <see cref="Object"/>, which value must be set for the specified property</param>
    public virtual void SetProperty(string propertyName, object value) {
      switch (propertyName) {
        case "AllowRename":
          // The value must be a boxed bool; unboxing anything else throws InvalidCastException.
          // Unknown names are ignored.
          allowRenameMenu = (bool)value;
          break;
        case "AllowDelete":
          allowDeleteMenu = (bool)value;
          break;
        case "AllowRefresh":
          allowRefreshMenu = (bool)value;
          break;
        case "AllowProperties":
          allowPropertiesMenu = (bool)value;
          break;
      }
    }
    #endregion
  }
}

using System;
using System.Collections;
using System.Collections.Generic;

namespace Devart.Shell
{
	public interface IHierarchy
	{
		bool IsRefreshing { get; }

		event EventHandler Refreshed;

		event EventHandler Canceled;

		event EventHandler<NodeEventArgs> RefreshStarted;

		event EventHandler<Devart.Shell.Common.Hierarchy.HierarchyAsyncErrorEventArgs> AsyncError;

		INode AddObject(object instance);

		void ModifyObject(object instance);

		IList GetChildren(INode parentNode);

		INode GetChild(INode parentNode, int childIndex);

		int GetChildCount(INode parentNode);

		IList GetChildrenRecursive(INode parentNode);

		void StartRefresh(INode node);

		void StartRefresh(INode node, bool force);

		void StopRefresh();

		INode ExpandPath(string path, bool expand, bool exactPath, bool forceExpand);

		void ClearHierarchy();

		void DeleteNode(INode node);

		bool DeleteObject(object instance, bool confirm);

		void DeleteNodes(IList<INode> nodes);

		void UpdateNodeStatus(INode node);

		void Synchronize();

		void RestoreSyncState();
	}
}

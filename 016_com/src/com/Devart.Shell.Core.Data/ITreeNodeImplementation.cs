/*
 * Tree node contract whose type parameter must implement this interface itself; it exposes a
 * TreeNodeLogic instance and Core hooks for a child added, a child removed and a parent changed.
 */
using System.Collections;
using System.Collections.Generic;

namespace Devart.Shell.Core.Data
{
	public interface ITreeNodeImplementation<T> : ITreeNode<T>, ICollection<T>, IEnumerable<T>, IEnumerable where T : class, ITreeNodeImplementation<T>
	{
		TreeNodeLogic<T> Logic
		{
			get;
		}

		void OnChildAddedCore(T added);

		void OnChildRemovedCore(T removed);

		void OnParentChangedCore(T previous, T current);
	}
}

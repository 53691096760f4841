/*
 * Tree node that is itself a collection of its children, with a settable Parent and a GetChildren
 * call that defaults to Depth.Single.
 */
using System.Collections;
using System.Collections.Generic;

namespace Devart.Shell.Core.Data
{
	public interface ITreeNode<T> : ICollection<T>, IEnumerable<T>, IEnumerable where T : class
	{
		T Parent
		{
			get;
			set;
		}

		IReadOnlyCollection<T> GetChildren(Depth depth = Depth.Single);
	}
}

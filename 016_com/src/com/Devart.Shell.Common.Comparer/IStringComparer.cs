/*
 * Declares a non-generic and a generic comparer, each adding a SortMode switch and
 * ResetCompareOptions; only the generic one can also set compare options from a T value.
 */
using System.Collections;
using System.Collections.Generic;

namespace Devart.Shell.Common.Comparer
{
	public interface IStringComparer : IComparer
	{
		bool SortMode
		{
			get;
			set;
		}

		void ResetCompareOptions();
	}

	public interface IStringComparer<T> : IComparer<T>
	{
		bool SortMode
		{
			get;
			set;
		}

		void SetCompareOptions(T source);

		void ResetCompareOptions();
	}
}

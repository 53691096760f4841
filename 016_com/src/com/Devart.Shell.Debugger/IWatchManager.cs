/*
 * Service that manages watches: it adds a watch from expression text, removes one, changes its
 * expression, clears all watches, and passes watches to a predicate. Its events report additions,
 * removals, expression changes, value updates and clearing.
 */
using System;
using System.Runtime.InteropServices;

namespace Devart.Shell.Debugger
{
	[Guid("0999C6F0-1CD0-40E9-8FC7-E3A1DA27EB24")]
	public interface IWatchManager : IService
	{
		IWatch AddWatch(string expression);

		void RemoveWatch(IWatch watch);

		void ProcessWatches(Predicate<IWatch> predicate);

		void ChangeExpression(IWatch watch, string expression);

		void ClearAll();

		event EventHandler<EventArgs<IWatch>> Added;

		event EventHandler<EventArgs<IWatch>> Removed;

		event EventHandler<EventArgs<IWatch>> ExpressionChanged;

		event EventHandler<WatchValueUpdatedEventArgs> ValueUpdated;

		event EventHandler Cleared;
	}
}

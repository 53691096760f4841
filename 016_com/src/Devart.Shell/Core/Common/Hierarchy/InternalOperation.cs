/*
 * Pairs an operation name, such as one of the constants below, with the event arguments that
 * describe it; both are set once in the constructor and are read-only afterwards.
 */
using System;

namespace Devart.Shell.Common.Hierarchy
{
	public class InternalOperation
	{
		public const string NodeAddedOperation = "NodeAdded";
		public const string NodeDeletedOperation = "NodeDeleted";
		public const string NodeChangedOperation = "NodeChanged";
		public const string NodeChildrenRemovedOperation = "NodeChildrenRemoved";
		/// <summary>
		/// Unlike the other names, this value ends with an "Operation" suffix.
		/// </summary>
		public const string NodeMovedOperation = "NodeMovedOperation";

		private string _name;
		private EventArgs _args;

		public InternalOperation(string name, EventArgs args)
		{
			_name = name;
			_args = args;
		}

		public string Name
		{
			get { return _name; }
		}

		public EventArgs Args
		{
			get { return _args; }
		}
	}
}

using System;

namespace Devart.Shell
{
	public class ObjectChangedEventArgs<TObj, TVal> : EventArgs
	{
		private readonly TObj item;
		private readonly TVal oldValue;
		private readonly TVal newValue;

		public ObjectChangedEventArgs(TObj item, TVal oldValue, TVal newValue)
		{
			this.item = item;
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		public TObj Item
		{
			get { return item; }
		}

		public TVal OldValue
		{
			get { return oldValue; }
		}

		public TVal NewValue
		{
			get { return newValue; }
		}
	}
}

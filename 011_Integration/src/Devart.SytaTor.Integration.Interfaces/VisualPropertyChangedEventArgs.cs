using System;

namespace Devart.SytaTor.Integration.Interfaces
{
	public class VisualPropertyChangedEventArgs : EventArgs
	{
		public VisualPropertyChangedEventArgs(string propertyName, object oldValue, object newValue)
		{
			PropertyName = propertyName;
			OldValue = oldValue;
			NewValue = newValue;
		}

		public string PropertyName { get; }

		public object OldValue { get; }

		public object NewValue { get; }
	}
}

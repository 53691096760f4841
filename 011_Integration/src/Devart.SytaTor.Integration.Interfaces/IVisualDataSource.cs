using System;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IVisualDataSource
	{
		event EventHandler<VisualPropertyChangedEventArgs> PropertyChanged;

		bool IsCustomValue(string propertyName);

		object GetValue(string propertyName);

		void SetValue(string propertyName, object value);
	}
}

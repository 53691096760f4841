using System;
using System.Runtime.InteropServices;

namespace Devart.SytaTor.Integration.Interfaces
{
	[Guid("C0345B4E-8A30-509E-B33A-A1ED6C76339D")]
	public interface IVisualDataSource
	{
		event EventHandler<VisualPropertyChangedEventArgs> PropertyChanged;

		bool IsCustomValue(string propertyName);

		object GetValue(string propertyName);

		void SetValue(string propertyName, object value);
	}
}
